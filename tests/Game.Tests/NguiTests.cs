/*
 * Drives UI input through UICamera.Click and time through Engine.Frame. The tests check that a
 * click reaches a screen's own handler, a UIEventListener delegate and a toggle group, and that a
 * tween lands on its end value and reports it once. Each test builds its own GameObjects and sets
 * the public fields by hand before the first click, so no scene assets are involved.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in's scene and frame loop are static: tests that run frames must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class NguiTests
    {
        [Fact]
        public void ClickOnScreenButtonReachesItsHandler()
        {
            // Button_CharacterStat is a screen that handles the click of its own button.
            var go = new GameObject("Button_CharacterStat");
            // The handler hides this object, so the object's activeSelf is how the test sees that
            // the click was handled.
            var camera = new GameObject("CharacterCamera");
            var screen = go.AddComponent<Button_CharacterStat>();
            screen.m_Sprite = go.AddComponent<UISprite>();
            screen.m_Button = go.AddComponent<UIButton>();
            screen.m_CharacterCamera = camera;

            // One click must both swap the sprite name and hide the camera.
            UICamera.Click(go);
            Assert.Equal("UI_character_stat_button2", screen.m_Sprite.spriteName);
            Assert.False(camera.activeSelf);

            // A disabled button takes no touch.
            screen.m_Button.isEnabled = false;
            // The camera is already hidden by the first click, so this assertion holds only while
            // the disabled button's click does not show it again.
            UICamera.Click(go);
            Assert.False(camera.activeSelf);
        }

        [Fact]
        public void ListenerDelegateGetsTheClick()
        {
            // SkillTest wires its listener in Awake; a click starts the cool-down sweep.
            var host = new GameObject("SkillTest");
            // The host starts inactive so eventCD and cdMask can be set before Awake runs;
            // reactivating it below then runs Awake with the fields in place.
            host.SetActive(false);
            var skill = host.AddComponent<SkillTest>();
            var button = new GameObject("CD");
            skill.eventCD = button.AddComponent<UIEventListener>();
            skill.cdMask = new GameObject("Mask").AddComponent<UISprite>();
            // Starting from 0 means the 1 after the click can only come from the sweep starting at
            // full.
            skill.cdMask.fillAmount = 0f;
            host.SetActive(true);

            UICamera.Click(button);
            Assert.Equal(1f, skill.cdMask.fillAmount);
        }

        [Fact]
        public void TweenEndsOnItsToValueThenCallsOnFinishedOnce()
        {
            var go = new GameObject("icon");
            var play = go.AddComponent<PlayTween>();
            play.mTscale = go.AddComponent<TweenScale>();
            play.mTrotation = go.AddComponent<TweenRotation>();
            play.mTscale.duration = 0.5f;
            int finished = 0;
            // A counter instead of a flag, so a second call would show up as 2.
            play.mTscale.SetOnFinished(() => finished++);

            // The assertions read the scale, so this call must start mTscale as well as the
            // rotation.
            play.palyTweenRotation();
            Engine.Frame(0.25f);
            // One 0.25 s frame is half of the 0.5 s duration, so the scale must be between its
            // ends, not yet at its to-value.
            Assert.InRange(go.transform.localScale.x, 0.2f, 0.9f);
            // Ten more frames add 2.5 s, far past the duration, so the tween must hold its end
            // value and not fire the callback again on later frames.
            for (int i = 0; i < 10; i++) Engine.Frame(0.25f);

            Assert.Equal(Vector3.one, go.transform.localScale);
            Assert.Equal(1, finished);
        }

        [Fact]
        public void ToggleOfAGroupTurnsTheOthersOff()
        {
            var page = new GameObject("page");
            // The page starts hidden; UIToggledObjects on tabA shows it when tabA turns on.
            page.SetActive(false);
            var a = new GameObject("tabA");
            var tabA = a.AddComponent<UIToggle>();
            // Both toggles share group 7, so turning one on must turn the other off.
            tabA.group = 7;
            var shows = a.AddComponent<UIToggledObjects>();
            shows.activate = new List<GameObject> { page };
            shows.deactivate = new List<GameObject>();
            var b = new GameObject("tabB");
            var tabB = b.AddComponent<UIToggle>();
            tabB.group = 7;

            UICamera.Click(a);
            Assert.True(page.activeSelf);

            // Turning tabB on turns tabA off, and tabA's UIToggledObjects then hides the page
            // again.
            UICamera.Click(b);
            Assert.True(tabB.value);
            Assert.False(tabA.value);
            Assert.False(page.activeSelf);
        }
    }
}
