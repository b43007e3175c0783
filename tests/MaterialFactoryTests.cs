/*
 * Checks that the factory keeps one material per shader name and names it from the path's last
 * part, so "Hidden/FX/Bloom" gives "PostFX - Bloom". It also checks that Dispose destroys the
 * cached materials and lets later calls build new ones.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class MaterialFactoryTests
{
    [Fact]
    public void CachesOneMaterialPerShaderAndDisposesThem()
    {
        var bloom = new Shader("Hidden/FX/Bloom");
        new Shader("Hidden/FX/Grain");
        var factory = new MaterialFactory();

        var material = factory.Get("Hidden/FX/Bloom");
        Assert.Same(material, factory.Get("Hidden/FX/Bloom"));
        Assert.NotSame(material, factory.Get("Hidden/FX/Grain"));
        Assert.Equal("PostFX - Bloom", material.name);
        Assert.Same(bloom, material.shader);
        Assert.Equal(HideFlags.DontSave, material.hideFlags);
        // A name with no shader behind it throws ArgumentException rather than giving null.
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/FX/Missing"));

        factory.Dispose();
        // A destroyed engine object still exists as a reference, but == reports it as null, so
        // Assert.Null would not catch this.
        Assert.True(material == null);
        // Dispose has emptied the cache, so this builds a new live material instead of handing
        // back the destroyed one.
        var fresh = factory.Get("Hidden/FX/Bloom");
        Assert.NotSame(material, fresh);
        Assert.False(fresh == null);
    }
}
