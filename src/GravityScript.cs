/*
 * Keeps an object sitting on ground in layer 9 by casting a ray downward from range units above it
 * each frame. When the ray hits ground tagged Dirt closer than range minus 0.5, the object moves
 * up. When it hits nothing, the object moves down. Both moves run at speed units per second.
 * Living objects do this only while canUseGravity is set. Dead ones always do it, casting from an
 * origin shifted by deadOriginOffset.
 */
using UnityEngine;

public class GravityScript : MonoBehaviour
{
				public float range = 10f;
				public float speed = 15f;
				public float originOffsetY;
				public Vector3 deadOriginOffset;
				public bool isDead;
				public bool canUseGravity;
				// Use this for initialization

				void Start ()
				{
				
				}

				// Update is called once per frame
				void Update ()
				{
		RaycastHit hit;
				// Only bit 9 is set, so the ray ignores every other layer.
				int layerMask = 1 << 9;
		
		Vector3 originPoint = new Vector3(transform.position.x, transform.position.y + range + originOffsetY , transform.position.z);
		if (!isDead && canUseGravity)
		{
		
						Debug.DrawRay (originPoint, Vector3.down * range);
			
			if (Physics.Raycast (originPoint, transform.TransformDirection (Vector3.down), out hit, range, layerMask)) {
	
								if (hit.transform.tag == "Dirt") {
										// Example: with range 10, a hit at 9.2 is under 9.5, so
										// the object rises until the distance reaches 9.5. Hits
										// between 9.5 and 10 leave it still, and hits tagged other
										// than Dirt never move it.
										if (hit.distance < range - 0.5) {

												transform.Translate (Vector3.up * speed * Time.deltaTime);
										}
								}
						} else {
				
								originPoint = new Vector3(transform.position.x, transform.position.y + range + originOffsetY , transform.position.z);

								// This recasts from the same origin, so it gives the same miss as
								// the first cast in the same frame.
								if (!Physics.Raycast (originPoint, transform.TransformDirection (Vector3.down), out hit, range, layerMask)) {
										transform.Translate (Vector3.down * speed * Time.deltaTime);
								}
						}
		
		}
		else if (isDead) {

						originPoint = new Vector3(transform.position.x + deadOriginOffset.x, transform.position.y +  range + deadOriginOffset.y , transform.position.z + deadOriginOffset.z);

						Debug.DrawRay (originPoint, Vector3.down * range);
			
			if (Physics.Raycast (originPoint, transform.TransformDirection (Vector3.down), out hit, range, layerMask)) {

								if (hit.transform.tag == "Dirt") {
										if (hit.distance < range - 0.5) {

												transform.Translate (Vector3.up * speed * Time.deltaTime);
										}
								}
						} else {
								// The fallback cast keeps the dead Y offset but drops the X and Z
								// offsets.
								originPoint = new Vector3(transform.position.x ,transform.position.y + range + deadOriginOffset.y, transform.position.z);
								if (!Physics.Raycast (originPoint, transform.TransformDirection (Vector3.down), out hit, range, layerMask)) {

										transform.Translate (Vector3.down * speed * Time.deltaTime);
								}
						}
				}
				}

}
