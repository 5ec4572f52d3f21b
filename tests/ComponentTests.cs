using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 18 to 23: components that stand alone on a bare object, the demo bench and the singletons.
/// </summary>
public class ComponentTests : Arena
{
    private static GameObject ButtonPrefab()
    {
        GameObject prefab = new GameObject("Button", typeof(RectTransform));
        prefab.SetActive(false);
        prefab.AddComponent<Button>();
        return prefab;
    }

    [Fact]
    public void TheDebugButtonIsPinnedToItsCorner()
    {
        Transform canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
        canvas.localScale = Vector3.one * ArenaScene.CanvasScaleFactor;
        DebugButton debugButton = Bare<DebugButton>(button =>
        {
            button.transform.SetParent(canvas, false);
            ArenaScene.Set(button, "_buttonPrefab", ButtonPrefab());
        });
        RectTransform rect = (RectTransform)debugButton.ButtonHandle.transform;
        Assert.Equal("Demo Button", rect.name);
        Assert.Same(debugButton.transform, rect.parent);
        Assert.Equal(Vector3.one.ToString(), rect.localScale.ToString());
        Assert.Equal(new Vector2(1f, 1f).ToString(), rect.anchorMin.ToString());
        Assert.Equal(new Vector2(1f, 1f).ToString(), rect.anchorMax.ToString());
        Assert.Equal(new Vector2(1f, 1f).ToString(), rect.pivot.ToString());
    }

    [Fact]
    public void ADisabledDebugButtonMakesNoButton()
    {
        DebugButton debugButton = Bare<DebugButton>(button =>
        {
            ArenaScene.Set(button, "_buttonPrefab", ButtonPrefab());
            button.enabled = false;
        });
        Assert.Null(debugButton.ButtonHandle);
        Assert.Equal(0, debugButton.transform.childCount);
    }

    [Fact]
    public void TheDemoBenchButtonsRun()
    {
        Load();
        Demo demo = Bare<Demo>();
        demo.FirstDemoMethod();
        Assert.Equal(new[] { "Log: demo" }, DebugLines());

        demo.SecondDemoMethod();
        string[] picks = DebugLines()[1..];
        Assert.Equal(100, picks.Length);
        Assert.All(picks, line => Assert.Contains(line, new[] { "Log: Weak Enemy", "Log: Medium Enemy", "Log: Hard Enemy" }));

        Vector3 start = Camera.main.transform.position;
        demo.ThirdDemoMethod();
        Assert.True(Peak(() => Vector3.Distance(Camera.main.transform.position, start), 0.2f) > 0f);
    }

    [Fact]
    public void EditorToolsBuildTheRingAndTheSpikes()
    {
        CircleColliderGenerator generator = Bare<CircleColliderGenerator>(null, typeof(EdgeCollider2D));
        generator.Generate();
        Vector2[] points = generator.GetComponent<EdgeCollider2D>().points;
        Assert.Equal(46, points.Length);
        Assert.Equal(points[0].ToString(), points[^1].ToString());
        Assert.All(points, point => Assert.Equal(5f, point.magnitude, 4));

        GameObject spike = new GameObject("Spike");
        spike.SetActive(false);
        SpikeGenerationScriptTest spikes = Bare<SpikeGenerationScriptTest>(tool => ArenaScene.Set(tool, "_toInstantiate", spike));
        spikes.Generate();
        Assert.Equal(48, spikes.transform.childCount);
        Assert.Equal(352.5f, spikes.transform.GetChild(47).rotation.eulerAngles.z, 3);
        spikes.KillChildren();
        Assert.Equal(0, spikes.transform.childCount);
    }

    [Fact]
    public void CoinsShowAndHide()
    {
        Coin coin = Bare<Coin>(null, typeof(CircleCollider2D));
        CircleCollider2D circle = coin.GetComponent<CircleCollider2D>();
        coin.Appear();
        Assert.True(circle.enabled);
        Engine.Run(0.5f);
        Assert.Equal(0.4828523f, coin.transform.localScale.x, 5);

        coin.Disappear();
        Assert.False(circle.enabled);
        Assert.True(coin.transform.localScale.x > 0f);
        Engine.Run(0.5f);
        Assert.Equal(0f, coin.transform.localScale.x);

        coin.Appear();
        Engine.Run(0.2f);
        coin.DisappearInstant();
        Assert.Equal(0f, coin.transform.localScale.x);
        Assert.False(circle.enabled);
    }

    [Fact]
    public void TransformAnimatorsGoOutAndBack()
    {
        TransformPositionAnimator mover = Bare<TransformPositionAnimator>(animator =>
        {
            animator.transform.position = new Vector3(1f, 3f, 0f);
            ArenaScene.Set(animator, "_animateOnStart", true);
            ArenaScene.Set(animator, "_animationPosition", new Vector2(2f, 0f));
            ArenaScene.Set(animator, "_repeat", false);
        });
        TransformScaleAnimator scaler = Bare<TransformScaleAnimator>(animator =>
        {
            ArenaScene.Set(animator, "_animateOnStart", true);
            ArenaScene.Set(animator, "_animationScale", new Vector2(2f, 2f));
        });
        TransformRotationAnimation spinner = Bare<TransformRotationAnimation>();

        // Both start 0.5 s after Start and take 0.2 s out and 0.2 s back; a cycle lasts 1.4 s.
        Assert.Equal(3f, Peak(() => mover.transform.position.x, 1f), 2);
        Assert.Equal(1f, mover.transform.position.x, 4);
        Assert.Equal(2f, Peak(() => scaler.transform.localScale.x, 1.5f), 2);
        Assert.Equal(1f, scaler.transform.localScale.x, 4);
        Assert.Equal(1f, mover.transform.position.x, 4);
        Assert.False(Get<bool>(mover, "_animating"));

        // Deactivating the object kills the cycle; once active again, the animation starts anew.
        scaler.gameObject.SetActive(false);
        scaler.gameObject.SetActive(true);
        scaler.StartAnimation();
        Assert.Equal(2f, Peak(() => scaler.transform.localScale.x, 1.4f), 2);

        scaler.StopAnimation();
        Assert.Equal(1f, Peak(() => scaler.transform.localScale.x, 2f), 4);
        Assert.InRange(spinner.transform.rotation.eulerAngles.z, 360f * Time.time / 2f % 360f - 1f, 360f * Time.time / 2f % 360f + 1f);
    }

    [Fact]
    public void ThePauseAnimatorPulsesInUnscaledTime()
    {
        TransformScalePauseAnimator pulse = Bare<TransformScalePauseAnimator>();
        Time.timeScale = 0f;
        Assert.Equal(1.2f, Peak(() => pulse.transform.localScale.x, 0.52f), 2);
        Engine.Run(0.5f);
        Assert.Equal(1f, pulse.transform.localScale.x, 1);
        Assert.Equal(1.2f, Peak(() => pulse.transform.localScale.x, 0.5f), 2);
    }

    [Fact]
    public void ImageAnimatorsCycleColourAndSprite()
    {
        UIImageColorAnimator tint = Bare<UIImageColorAnimator>(animator => ArenaScene.Set(animator, "_animateOnStart", true));
        Sprite source = new Sprite();
        Sprite other = new Sprite();
        UIImageSpriteAnimator swap = Bare<UIImageSpriteAnimator>(animator =>
        {
            animator.GetComponent<Image>().sprite = source;
            ArenaScene.Set(animator, "_animateOnStart", true);
            ArenaScene.Set(animator, "_animationSprite", other);
        });

        Assert.Equal(0f, -Peak(() => -tint.GetComponent<Image>().color.g, 0.72f), 2);
        Assert.Same(other, swap.GetComponent<Image>().sprite);
        Engine.Run(0.3f);
        AssertColor(Color.white, tint.GetComponent<Image>().color);
        Assert.Same(source, swap.GetComponent<Image>().sprite);

        tint.StopRepeating();
        Assert.Equal(1f, -Peak(() => -tint.GetComponent<Image>().color.g, 2f), 2);
        Assert.False(Get<bool>(tint, "_animating"));

        swap.gameObject.SetActive(false);
        swap.gameObject.SetActive(true);
        swap.StartAnimation();
        Engine.Run(0.8f);
        Assert.Same(other, swap.GetComponent<Image>().sprite);
    }

    [Fact]
    public void TheButtonRipplesFromThePressPoint()
    {
        GameObject circle = new GameObject("Circle", typeof(RectTransform));
        Image circleImage = circle.AddComponent<Image>();
        UIButtonAndroidNativeAnimation ripple = Bare<UIButtonAndroidNativeAnimation>(animation =>
        {
            animation.transform.position = new Vector3(100f, 100f, 0f);
            ArenaScene.Set(animation, "_circleImage", circleImage);
            ArenaScene.Set(animation, "_pressedColor", Color.cyan);
        });
        RectTransform circleRect = (RectTransform)circle.transform;
        Engine.Frame(Frame);
        Assert.Equal(0f, circleRect.localScale.x);

        ripple.OnPointerDown(new PointerEventData { position = new Vector2(130f, 80f) });
        Assert.Equal(new Vector2(30f, -20f).ToString(), circleRect.anchoredPosition.ToString());
        Engine.Run(0.24f);
        Assert.InRange(circleRect.localScale.x, 0.1f, 0.95f);
        Assert.InRange(circleImage.color.a, 0.05f, 0.9f);
        Engine.Run(0.3f);
        Assert.Equal(1f, circleRect.localScale.x);
        Assert.Equal(0f, circleImage.color.a);

        ripple.GetComponent<Button>().interactable = false;
        ripple.OnPointerDown(new PointerEventData { position = new Vector2(100f, 100f) });
        Engine.Frame(Frame);
        Assert.Equal(new Vector2(30f, -20f).ToString(), circleRect.anchoredPosition.ToString());
        Assert.Equal(1f, circleRect.localScale.x);
    }

    [Fact]
    public void SingletonsKeepTheFirstInstance()
    {
        Load();
        Type[] singletons =
        {
            typeof(AssetController), typeof(AudioController), typeof(SaveGameController), typeof(FairnessController), typeof(GameController),
            typeof(UnityAnalyticsController), typeof(PoolController), typeof(GunArrayController)
        };
        foreach (Type type in singletons)
        {
            object first = type.GetField("Instance").GetValue(null);
            GameObject copy = new GameObject("Copy", type);
            Assert.False(copy);
            Assert.Same(first, type.GetField("Instance").GetValue(null));
        }
    }
}
