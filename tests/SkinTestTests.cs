using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SkinTestTests
{
    static readonly StringWriter Output = new StringWriter();

    // The plug-in's start registers statics, so the example host runs once, before the first test.
    static SkinTestTests()
    {
        Console.SetOut(Output);
        Host.Main();
    }

    [Fact]
    public void StartServesTheBundleUnderItsPrefix()
    {
        Assert.Equal("matTalreMexCaptainTophat", Resources.Load<Material>("@SkinTest:Assets/matTalreMexCaptainTophat.mat").name);
    }

    // The host prints the skins that BodyCatalog holds for the captain.
    [Fact]
    public void CatalogInitAddsTheSkinToTheCaptainsBody()
    {
        Assert.Equal(
            "Default, based on nothing\nTalreMexCaptain, based on Default\n"
            + "  renderer 1: matTalreMexCaptainTophat, TalreMexCaptainHat\n"
            + "  renderer 3: matTalreMexCaptainJacket, TalreMexCaptainCoat\n"
            + "  renderer 5: -, TalreMexCaptainHead\n",
            Output.ToString());
    }
}
