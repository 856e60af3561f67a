/*
 * Drives the app through text commands (wait, click, drag, tap, orient, look, gaze, slide) passed
 * to an App object, then checks the scene number, which objects are active, label texts, toggle
 * and slider states, saved preferences and transform directions. xUnit builds a new JobTests for
 * each test, so each test first gets its own empty temporary directory as
 * Application.persistentDataPath. Start must run before Do, and a test may call it again to begin
 * a second run. Parallel test runs are switched off for the assembly because the tests share
 * static state such as Application.persistentDataPath and InputController.Instance.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts;
using Example;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each job as typed into the example, through the scenes that it builds.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Null until Start runs, so Do before Start throws; each Start replaces it.
        /// </summary>
        private App _app;

        public JobTests()
        {
            // Runs once per test, so files written by one test are not seen by another.
            Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        }

        private void Start(float aspect = 16f / 9)
        {
            // A second Start within one test makes a new App, while persistentDataPath keeps the
            // directory the constructor set.
            _app = new App(aspect);
        }

        private void Menu(bool vr)
        {
            Start();
            // 3.2 s gets past the splash, which loads the mode choice between 2.9 and 3.1 s (see
            // the splash test). "click continue" keeps the default NoCardboard choice, and 0.1 s
            // more lets the menu come up.
            Do("wait 3.2", vr ? "click Cardboard" : "click continue", "wait 0.1");
        }

        private void Do(params string[] lines)
        {
            foreach (var line in lines)
            {
                _app.Do(line);
            }
        }

        private static bool Shown(string name)
        {
            // The stub's Find only returns objects active in the hierarchy, so an inactive object
            // counts as not shown.
            return GameObject.Find(name) != null;
        }

        /// <summary>
        /// Finds an object by name, shown or not.
        /// </summary>
        private static GameObject Any(string name)
        {
            // Walks every root depth-first, parent before children, and takes the first object
            // with that name in that order; First throws when no object matches.
            var all = Engine.Roots.SelectMany(Tree);
            return all.First(g => g.name == name);
        }

        private static IEnumerable<GameObject> Tree(GameObject root)
        {
            // Pre-order: the root, then each child's subtree in child index order.
            return new[] { root }.Concat(Enumerable.Range(0, root.transform.childCount).SelectMany(i => Tree(root.transform.GetChild(i).gameObject)));
        }

        private static string Text(string name)
        {
            return Any(name).GetComponent<Text>().text;
        }

        private static MediaPlayer Player
        {
            get { return Any("Player").GetComponent<MediaPlayer>(); }
        }

        private static void Near(Vector3 expected, Vector3 actual)
        {
            // Vector3.ToString prints each component with two decimals, so values match when they
            // agree to 0.01, e.g. 0.004 and 0 both print 0.00.
            Assert.Equal(expected.ToString(), actual.ToString());
        }

        [Fact]
        public void Splash_LoadsTheModeChoiceOnFirstRunThenTheSavedModeAndFades()
        {
            Start();
            // After 2.9 s the splash scene 0 is still loaded; 0.2 s later the mode-choice scene is
            // up while the splash image is still fading (alpha below 1).
            Do("wait 2.9");
            Assert.Equal(0, _app.Scene);
            Do("wait 0.2");
            Assert.Equal(Scenes.Cardboard, _app.Scene);
            Assert.True(Any("SplashImage").GetComponent<Image>().color.a < 1);
            Do("click Cardboard");
            // The second run skips the mode choice and goes straight to the saved mode's menu; 2 s
            // later the splash is gone.
            Start();
            Do("wait 3.2");
            Assert.Equal(Scenes.MainMenuVR, _app.Scene);
            Do("wait 2");
            Assert.False(Shown("Splash"));
        }

        [Fact]
        public void ModeChoice_SavesTheChoiceAndLoadsItsSceneAndTheSettingsShowIt()
        {
            Start();
            Do("wait 3.2");
            Assert.True(Any("NoCardboard").GetComponent<Toggle>().isOn);
            Do("click continue");
            Assert.Equal(Scenes.MainMenu, _app.Scene);
            Do("click settings");
            Assert.Equal(Scenes.MainMenu, _app.Scene);
            Assert.False(Any("Cardboard").GetComponent<Toggle>().isOn);
            Do("click Cardboard");
            Assert.Equal(Scenes.MainMenuVR, _app.Scene);
            // The choice is stored as a scene number under the SelectedScene key.
            Assert.Equal(Scenes.MainMenuVR, PlayerPrefs.GetInt(PlayerPrefKeys.SelectedScene));
            Do("click settings");
            Assert.True(Any("Cardboard").GetComponent<Toggle>().isOn);
            Do("click NoCardboard");
            Assert.Equal(Scenes.MainMenu, _app.Scene);
        }

        [Fact]
        public void SettingsPopup_StopsLookingAroundWhileOpen()
        {
            Menu(false);
            // With the popup open, a 100 px drag leaves BaseRotation at zero; after closing, the
            // same drag turns the yaw by -10 degrees.
            Do("click settings", "drag 100 0");
            Near(Vector3.zero, InputController.Instance.BaseRotation);
            Do("click close", "drag 100 0");
            Near(new Vector3(0, -10, 0), InputController.Instance.BaseRotation);
        }

        [Fact]
        public void Delete_RemovesOnlyTheVideos()
        {
            Menu(false);
            var videos = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Videos")).FullName;
            File.WriteAllText(Path.Combine(videos, "a.mp4"), "");
            File.WriteAllText(Path.Combine(videos, "b.txt"), "");
            // Of the two files, only the .mp4 is removed and b.txt stays.
            Do("click settings", "click delete");
            Assert.Equal(new[] { "b.txt" }, Directory.GetFiles(videos).Select(Path.GetFileName));
        }

        [Fact]
        public void RotateOverlay_FadesOnceLandscapeLeftThenLocksTheScreen()
        {
            Menu(false);
            // The overlay appears only on the turn to LandscapeLeft; at 0.2 s it is fading, 1 s
            // later it is gone and the orientation is locked to LandscapeLeft.
            Do("orient LandscapeRight", "orient LandscapeLeft", "wait 0.2");
            Assert.True(Shown("RotateOverlay"));
            Assert.True(Any("RotateOverlay").GetComponent<Text>().color.a < 1);
            Do("wait 1");
            Assert.False(Shown("RotateOverlay"));
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);

            Start();
            // Already in LandscapeLeft before the menu opens, so the overlay never shows.
            Do("orient LandscapeLeft", "wait 3.2", "click continue", "wait 0.1");
            Assert.False(Shown("RotateOverlay"));
        }

        [Fact]
        public void Screens_VideoAndBackRestoreTheMainView()
        {
            Menu(false);
            Do("drag 100 0", "click video");
            Assert.True(Shown("VideoScreen"));
            Assert.False(Shown("MainScreen"));
            // The drag made on the video screen is dropped: going back restores the yaw of -10
            // degrees from the drag made before.
            Do("drag 100 0", "tap", "click back");
            Assert.True(Shown("MainScreen"));
            Assert.False(Shown("VideoScreen"));
            Near(new Vector3(0, -10, 0), InputController.Instance.BaseRotation);
        }

        [Fact]
        public void VideoScreen_TrainsOncePerModeFacesTheViewAndTakesAutoPlay()
        {
            Menu(false);
            // One click on AutoPlay turns m_AutoStart off; AutoPlay is clicked a second time
            // before the video opens.
            Do("click settings", "click AutoPlay");
            Assert.False(Player.m_AutoStart);
            Do("click AutoPlay", "click close", "drag 300 0", "click video", "wait 1");
            // While training is shown the player has not started and stays at 0 ms, and after a
            // 300 px drag the screen faces the same way as the input rig.
            Assert.True(Shown("Training"));
            Assert.False(Player.m_AutoStart);
            Assert.Equal(0, Player.GetCurrentTimeMs());
            Near(InputController.Instance.transform.forward, Any("ScreenRoot").transform.forward);
            // The second video in the same mode shows no training; after switching to Cardboard it
            // shows again, and the Cardboard controls stay hidden behind it.
            Do("click ok", "tap", "click back", "click video");
            Assert.False(Shown("Training"));
            Do("tap", "click back", "click settings", "click Cardboard", "click video");
            Assert.True(Shown("Training"));
            Assert.False(Shown("CardboardControls"));
        }

        [Fact]
        public void FlatControls_ShowTimesSeekAndHideAfterATap()
        {
            Menu(false);
            // forward seeks by 10 s: 10 s passed and 175 s of the 185 s video left, shown as
            // -02:55; rewind goes back to 00:00.
            Do("click video", "tap", "click forward");
            Assert.Equal("-02:55", Text("Left"));
            Assert.Equal("00:10", Text("Passed"));
            Do("click rewind");
            Assert.Equal("00:00", Text("Passed"));
            // The controls stay 2 s after the last input: still shown at 1.9 s, hidden at 2.1 s. A
            // drag doesn't bring them back, and once SetAreaTap(true) is set neither does a tap.
            Do("wait 1.9");
            Assert.True(Shown("SingleControls"));
            Do("wait 0.2");
            Assert.False(Shown("SingleControls"));
            Do("drag 50 0");
            Assert.False(Shown("SingleControls"));
            Any("Controls").GetComponent<PlayerControlls>().SetAreaTap(true);
            Do("tap");
            Assert.False(Shown("SingleControls"));
        }

        [Fact]
        public void FlatControls_ShowBufferingUntilPlaybackStartsAndWhileBuffering()
        {
            Menu(false);
            Do("click video", "wait 1");
            // Buffering is shown until the training OK starts playback, and again within 0.1 s of
            // the player reporting buffering.
            Assert.True(Shown("Buffering"));
            Do("click ok", "wait 0.1");
            Assert.False(Shown("Buffering"));
            Player.m_Buffering = true;
            Do("wait 0.1");
            Assert.True(Shown("Buffering"));
        }

        [Fact]
        public void CardboardControls_FollowTheHeadWhileHiddenAndHideAfterTenSeconds()
        {
            Menu(true);
            // While hidden, the panel sits 1 unit along the head's yaw: yaw 90 puts it at (1, 0,
            // 0). At pitch -20 and yaw 180 it is at (0, 0, -1) facing (0, 0, -1), so pitch is
            // ignored.
            Do("click video", "click ok", "look 0 90");
            Near(new Vector3(1, 0, 0), Any("Panel").transform.position);
            Do("look -20 180");
            Near(new Vector3(0, 0, -1), Any("Panel").transform.position);
            Near(new Vector3(0, 0, -1), Any("Panel").transform.forward);
            Do("click showcontrols");
            Assert.True(Shown("Lookup"));
            Assert.False(Shown("ShowControls"));
            // Once shown, the panel stays 10 s: present at 9.9 s, gone at 10.1 s. While the gaze
            // rests on it, it stays past 12 s; once the gaze leaves, it hides after a further 10
            // s.
            Do("wait 9.9");
            Assert.True(Shown("Panel"));
            Do("wait 0.2");
            Assert.False(Shown("Panel"));
            Assert.True(Shown("ShowControls"));
            Do("click showcontrols", "gaze Panel", "wait 12");
            Assert.True(Shown("Panel"));
            Do("gaze", "wait 10.1");
            Assert.False(Shown("Panel"));
        }

        [Fact]
        public void ProgressSlider_FollowsPlaybackAndSeeks()
        {
            Menu(false);
            Do("click video", "tap", "click forward");
            var slider = Any("Progress").GetComponent<Slider>();
            // Times are in milliseconds: 185000 ms is the 03:05 video, and 10000 ms is where
            // forward seeked to.
            Assert.Equal(185000, slider.maxValue);
            Assert.Equal(10000, slider.value);
            Do("slide Progress 60000");
            Assert.Equal(60000, Player.GetCurrentTimeMs());
        }

        [Fact]
        public void EndOfVideo_ReturnsToTheMainMenu()
        {
            Menu(false);
            // Sliding to 184500 ms leaves 0.5 s: the video screen is still up at 0.4 s and the
            // main screen is back by 0.6 s.
            Do("click video", "click ok", "tap", "wait 0.1", "slide Progress 184500", "wait 0.4");
            Assert.True(Shown("VideoScreen"));
            Do("wait 0.2");
            Assert.True(Shown("MainScreen"));
            Assert.False(Shown("VideoScreen"));
        }

        [Fact]
        public void Gaze_FlipsTogglesWithHighlightAndShowsObjects()
        {
            Menu(true);
            // Gazing at Title shows Duration and gazing at nothing hides it. Gazing at
            // AutoPlayGaze flips AutoPlay off and highlights it until the gaze moves away, and
            // gazing at NoCardboardGaze switches to the flat menu.
            Do("gaze Title");
            Assert.True(Shown("Duration"));
            Do("gaze");
            Assert.False(Shown("Duration"));
            Do("click settings", "gaze AutoPlayGaze");
            var autoPlay = Any("AutoPlay").GetComponent<Toggle>();
            Assert.False(autoPlay.isOn);
            Assert.True(autoPlay.highlighted);
            Do("gaze");
            Assert.False(autoPlay.highlighted);
            Do("gaze NoCardboardGaze");
            Assert.Equal(Scenes.MainMenu, _app.Scene);
        }

        [Fact]
        public void LookAround_DragTurnsTheRig()
        {
            Menu(false);
            Do("drag 100 50");
            // A 100 px, 50 px drag gives pitch 5 and yaw -10, i.e. 0.1 degree per pixel with the
            // horizontal sign reversed, and the rig faces that rotation.
            Near(new Vector3(5, -10, 0), InputController.Instance.BaseRotation);
            Near(Quaternion.Euler(5, -10, 0) * Vector3.forward, Any("Rig").transform.forward);
        }

        [Theory]
        [InlineData(16f / 9, 0.8f)]
        [InlineData(4f / 3, 1.2f)]
        [InlineData(1f, 1f)]
        public void Aspect_MovesTheTitleByItsOwnGroup(float aspect, float height)
        {
            Start(aspect);
            Do("wait 3.2", "click continue", "wait 0.1");
            // The title height depends on the aspect group: 16:9 gives 0.8, 4:3 gives 1.2 and
            // square gives 1, while the distance stays 2.
            Near(new Vector3(0, height, 2), Any("Title").transform.localPosition);
        }

        [Fact]
        public void Title_ShowsTheVideosNameAndDuration()
        {
            Menu(false);
            Assert.Equal("Coral Reef", Text("Name"));
            // 03:05 is the 185 s the progress slider test shows as 185000 ms.
            Assert.Equal("03:05", Text("Duration"));
        }

        [Fact]
        public void TapeRecorder_ShowsTheAudioTimesAndTheSelectedTape()
        {
            Menu(false);
            var source = Any("Audio").GetComponent<AudioSource>();
            // With 199.5 s long and 80 s played, TapePassed shows 01:20. The 119.5 s remaining
            // shows as -02:00, so it is not truncated, and the slider holds 80 / 199.5, about
            // 0.401, compared to 3 decimals.
            source.clip.length = 199.5f;
            source.time = 80;
            Do("click tape2");
            Assert.Equal("01:20", Text("TapePassed"));
            Assert.Equal("-02:00", Text("TapeLeft"));
            Assert.Equal(80 / 199.5f, Any("TapeSlider").GetComponent<Slider>().value, 3);
            // Only the selected tape's label is white.
            Assert.Equal(Color.white, Any("tape2").GetComponent<Text>().color);
            Assert.NotEqual(Color.white, Any("tape1").GetComponent<Text>().color);
        }
    }
}
