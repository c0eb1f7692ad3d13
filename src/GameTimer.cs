/*
 * Draws a countdown bar with OnGUI and measures elapsed play time as Time.timeSinceLevelLoad minus
 * the start time minus the time spent paused. StartTime resets and starts the timer.
 * SetTimeDuration sets both the bar's shrink rate and the interval Toggle uses. Pause and Resume
 * add up the paused time. The textures and the bar rectangle are set up in Awake, so
 * SetTimeDuration and the drawing code depend on those loads.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour
{
				private bool isStarted;
				public bool isPaused;
				private float timeDelay;
				/// <summary>
				/// Level time the run counts from; Increment and Decrement shift it to add or
				/// remove time.
				/// </summary>
				private double start = -1;
				/// <summary>
				/// Elapsed seconds at which Toggle last returned true.
				/// </summary>
				private double startTime = -1;
				private double seconds = -1;
				/// <summary>
				/// Pause stamps this, and Resume adds the gap since then to paused_seconds, which
				/// every elapsed-time calculation subtracts.
				/// </summary>
				private double start_paused_seconds = -1;
				private double paused_seconds = -1;
				/// <summary>
				/// Texture pixels the bar loses per elapsed second, set by SetTimeDuration.
				/// </summary>
				private float offsetx;

				public Texture2D texture_gameplay_timebar_clock;
				public Texture2D texture_gameplay_timebar;
				public Texture2D texture_gameplay_timerbar_back;

				Rect timebar_rect;

				void Awake()
				{
						texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock", typeof(Texture2D)); 
						texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar", typeof(Texture2D)); 
						texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back", typeof(Texture2D)); 

						timebar_rect = new Rect(Utils.getX(525f), Utils.getY(25f), Utils.getX(texture_gameplay_timebar.width), Utils.getX(texture_gameplay_timebar.height));

				}

				public void ResetTime()
				{
						timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
						start = Time.timeSinceLevelLoad;
				}

				void OnGUI()
				{
						GUI.depth = 2;
						// Draw order sets the layering: the frame first, then the bar, then the
						// clock icon on top.
						DrawBackground(520f, 20f, texture_gameplay_timerbar_back, -5, -5);
						DrawTimeBarBackground(525f, 25f, texture_gameplay_timebar, -5, -5);
						DrawBackground(445f, 0, texture_gameplay_timebar_clock, -10, -10);
						

				}


				void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
				{
						// The percentage offsets shrink the drawn height: offsetY -5 on a
						// 40-pixel-high texture gives 38 before scaling.
						offsetX = texture_.width * (offsetX / 100f);
						offsetY = texture_.height * (offsetY / 100f);
						GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(texture_.width), Utils.getY(texture_.height + offsetY)), texture_);
				}

				void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
				{
						offsetX = Utils.getX(texture_.width) * (offsetX / 100f);
						offsetY = Utils.getY(texture_.height) * (offsetY / 100f);
						
						if (!isPaused && isStarted) {
								// Example: texture width 200 and duration 20 give offsetx 10, so
								// after 5 unpaused seconds the width is getX(200) minus 5 times
								// getX(10). While paused or not started, the last width stays.
								timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) - (Utils.getX(offsetx) * (float)(Time.timeSinceLevelLoad - start -paused_seconds));
						}
						
						GUI.DrawTexture(timebar_rect, texture_);
				}

				public void reset()
				{
						ResetTime();
						isStarted = false;
						isPaused = false;
						start_paused_seconds = 0;
						paused_seconds = 0;
						start = Time.timeSinceLevelLoad;
						startTime = 0;
				}

				//sets initial time and all
				public void StartTime()
				{
						reset();
						startTime = 0;
						start = Time.timeSinceLevelLoad;
						isStarted = true;
				}

				public void Pause()
				{
						start_paused_seconds = Time.timeSinceLevelLoad;
						isPaused = true;
				}

				public void Resume()
				{
						isPaused = false;
						paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
				}

				public void SetTimeDuration(float t)
				{
						timeDelay = t;
						offsetx = texture_gameplay_timebar.width / timeDelay;
				}

				public void Increment(float t)
				{
						start += t;
						// A start later than the current time would make elapsed time negative, so
						// the timer resets instead.
						if (start > Time.timeSinceLevelLoad)
								reset();
				}


				public void Decrement(float t)
				{
						start -= t;
						// A start before the level loaded triggers a reset.
						if (start < 0)
								reset();
				}
		
				public int GetElapsedTime()
				{
						if (!isPaused) {
				seconds = Time.timeSinceLevelLoad - start - paused_seconds;
								return (int)seconds;
						} else {
								// While paused, returns the value cached by the last unpaused
								// GetElapsedTime or Toggle call, so the count freezes.
								return (int)seconds;
						}
				}


				public bool Toggle()
				{

						if (!isPaused) {
								seconds = Time.timeSinceLevelLoad -  start - paused_seconds;
								// Fires once per duration: with duration 5 it returns true when
								// elapsed time first reaches 5, then not again until 5 more
								// seconds have passed after that call, because startTime moves to
								// the firing time.
								if (seconds - startTime >= timeDelay) {
										startTime = seconds;
										return true;
								} else {
										return false;
								}
						} else {
								return false;
						}
				}
		
}
