/*
 * Captures the console around GameManager.Hamburger to check its two printed lines and their
 * order. The assembly attribute runs every test one at a time, since they all share the static
 * Game and Host state and the process console.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
    [Fact]
    public void HamburgerPrintsImpostersThenAmogus()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { GameManager.Hamburger(); }
        finally { Console.SetOut(console); }
        Assert.Equal("Imposters" + Environment.NewLine + "AMOGUS" + Environment.NewLine, output.ToString());
    }
}
