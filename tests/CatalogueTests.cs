/*
 * Loads the Catalogue scene through Engine and checks GameData's item lookups and category counts,
 * first from a plain folder and then from a file URI. Checks that MaterialFactory keeps one
 * material per shader name until Dispose. Parallel test runs are turned off for the assembly
 * because the tests share Engine and the static instances.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CatalogueTests
{
    [Fact]
    public void GameDataLoadsTheShippedCatalogue()
    {
        Engine.Reset();
        SceneManager.Register("Catalogue", () => new GameObject("GameData", typeof(GameData)));
        SceneManager.LoadScene("Catalogue");
        Engine.Step(0.02f);

        GameData data = GameData.instance;
        Assert.False(data.mainCategorie[5].enabled);
        Assert.Equal(10, data.comidaCategorie.Length);
        Assert.Equal("Taco de canasta", data.GetItem(0, 2, 1).name);
        Assert.Equal("Vitamina C", data.GetItem(2, 2, 0).name);
        Assert.Equal(data.regaderas[1], data.GetItem(4, 1, -1));
        Assert.Equal(data.minijuegos[0], data.GetItem(3, 0, -1));
        Assert.Equal(5, data.minigamesInfo.Length);

        // From a packed folder the catalogue comes through a web request, a frame later.
        string folder = Application.streamingAssetsPath;
        // A file URI instead of a path sends the catalogue read through UnityWebRequest, whose
        // Send reads a file directly when the URI is a file. That is why two Steps are run here
        // instead of one.
        Application.streamingAssetsPath = new Uri(folder).AbsoluteUri;
        try
        {
            Engine.Reset();
            SceneManager.LoadScene("Catalogue");
            Engine.Step(0.02f);
            Engine.Step(0.02f);
        }
        finally { Application.streamingAssetsPath = folder; }
        // An empty Engine.exceptions list shows the load by web request raised nothing while it
        // stepped.
        Assert.Empty(Engine.exceptions);
        Assert.False(GameData.instance.mainCategorie[5].enabled);
    }

    [Fact]
    public void MaterialFactoryKeepsOneMaterialPerShaderUntilDisposed()
    {
        // A Shader must exist before Get can find it. The Missing name, which is never
        // constructed, throws ArgumentException.
        new Shader("Hidden/Post FX/Blur");
        var factory = new MaterialFactory();

        Material blur = factory.Get("Hidden/Post FX/Blur");
        Assert.Equal("PostFX - Blur", blur.name);
        Assert.Equal(HideFlags.DontSave, blur.hideFlags);
        Assert.Same(blur, factory.Get("Hidden/Post FX/Blur"));
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Missing"));

        factory.Dispose();
        // Comparing with == null goes through Unity's overloaded equality, which is true once the
        // object is destroyed. So Dispose destroyed the cached material, and the next Get builds a
        // new one.
        Assert.True(blur == null);
        Assert.NotSame(blur, factory.Get("Hidden/Post FX/Blur"));
    }
}
