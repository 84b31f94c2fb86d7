/*
 * Checks engine-side helpers in the running scene: sound channels, the zoom effect, camera
 * letterboxing and drag scrolling. Time is advanced by waits or single frames, and the printed
 * output is read back.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EngineTests : SceneTest
{
    [Fact]
    public void SoundPlaysMusicPooledSingleAndDelayedFx()
    {
        Run("wait 0.1");
        Sound sound = Sound.Instance;
        AudioSource music0 = sound.SoundBG[0].GetComponent<AudioSource>(), music1 = sound.SoundBG[1].GetComponent<AudioSource>();
        sound.PlaySoundBG(0);
        sound.PlaySoundBG(1);
        // Starting a second music track stops the first, so only one background track plays at a
        // time.
        Assert.False(music0.isPlaying);
        Assert.True(music1.isPlaying);
        sound.SoundBGStop(1);
        Assert.False(music1.isPlaying);
        for (int i = 0; i < 4; i++) sound.PlaySoundFXLoop(2);
        sound.PlaySoundFX(0);
        sound.PlaySoundFX(0);
        sound.PlaySoundFXDelayTime(6, 0.5f);
        string printed = Run("wait 0.4");
        // Four loop requests for FX2 print three pooled clones within 0.4 s, two plays of single
        // FX0 print once, and FX6, delayed by 0.5 s, has not played yet.
        Assert.Equal(3, Regex.Matches(printed, "sound FX2\\(Clone\\)").Count);
        Assert.Single(Regex.Matches(printed, "sound SingleFX0"));
        Assert.DoesNotContain("SingleFX6", printed);
        Assert.Contains("sound SingleFX6", Run("wait 0.2"));
    }

    [Fact]
    public void ZoomGrowsPastTheScaleThenSettlesBackToIt()
    {
        Run("wait 0.1");
        GameObject g = GameObject.Find("TextCoin");
        g.transform.localScale = new Vector3(2, 2, 1);
        EffectObject.Instance.EffectZoom(g);
        float most = 0;
        for (int i = 0; i < 60; i++)
        {
            Engine.Frame();
            most = Math.Max(most, g.transform.localScale.x);
        }
        // The scale overshoots its starting value of 2 by more than 10% and settles exactly back
        // at 2 within 60 frames.
        Assert.True(most > 2.2f);
        Assert.Equal(2f, g.transform.localScale.x);
    }

    [Fact]
    public void CameraLetterboxesBelowTheAspectAndLeavesWideScreensAlone()
    {
        Run("wait 0.1");
        Assert.Equal(1f, Camera.main.rect.height);
        Engine.Unload();
        Screen.SetResolution(1024, 768, false);
        Scene.Build();
        Run("wait 0.1");
        Rect rect = Camera.main.rect;
        // At 1024x768 the viewport keeps its full width and 0.75 of the height, centred with a
        // 0.125 margin; 0.75 of 768 is 576, the height of a 16:9 frame at 1024 wide.
        Assert.Equal(new[] { 0f, 0.125f, 1f, 0.75f }, new[] { rect.x, rect.y, rect.width, rect.height });
    }

    [Fact]
    public void DragScrollsTheCameraOnlyInGameplayAndStopsAtTheEdge()
    {
        Transform camera = Camera.main.transform;
        Run("wait 0.1");
        Drag(640, 500);
        Assert.Equal(0f, camera.position.x);
        Run("send MyEvent OnChangeState 6");
        Drag(640, 500);
        // In gameplay a 140-pixel drag moves the camera 140/72 units, and further drags clamp x to
        // plus or minus 2.9.
        Assert.Equal(140f / 72f, camera.position.x, 3);
        Drag(640, 500);
        Assert.Equal(2.9f, camera.position.x);
        Drag(400, 900);
        Assert.Equal(-2.9f, camera.position.x);
        // While _statePlayerTemp is 0 dragging is ignored; it is set back to -1 afterward.
        Game._statePlayerTemp = 0;
        Drag(640, 500);
        Game._statePlayerTemp = -1;
        Assert.Equal(-2.9f, camera.position.x);
    }

    static void Drag(float from, float to)
    {
        Engine.Mouse(new Vector3(from, 360), true);
        Engine.Frame();
        Engine.Mouse(new Vector3(to, 360), true);
        Engine.Frame();
        Engine.Mouse(new Vector3(to, 360), false);
        Engine.Frame();
    }
}
