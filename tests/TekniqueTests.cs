/*
 * Covers TekniqueManager lookup and the reflection members the console uses on a Teknique: naming
 * rules, field and property reads and writes with type checks, and calling and describing methods.
 */
using RageTek;
using Xunit;

public class TekniqueTests : SceneTest
{
    [Fact]
    public void FindsTekniquesByTekNameThenGameObjectName()
    {
        Probe laser = AddProbe("Alpha", true, GameState.Playing);
        Probe shield = AddProbe("Beta");
        laser.TekName = "laser";
        shield.TekName = "shield";

        // FindTeknique falls back from TekName to the GameObject name, so Beta finds shield, while
        // the silent variant returns null for Beta. ListTekniqueNames gives TekNames in the order
        // added, and only laser is tied to Playing.
        Assert.Same(laser, TekniqueManager.FindTeknique("laser"));
        Assert.Same(shield, TekniqueManager.FindTeknique("Beta"));
        Assert.Null(TekniqueManager.FindTekniqueSilent("Beta"));
        Assert.Equal(new[] { "laser", "shield" }, TekniqueManager.ListTekniqueNames());
        Assert.Equal(new RageTeknique[] { laser }, TekniqueManager.ListTekniquesByGameState(GameState.Playing));
    }

    [Fact]
    public void EmptyOrTakenTekNameHidesFromConsole()
    {
        Probe laser = AddProbe("Alpha");
        Probe copy = AddProbe("Gamma");
        laser.TekName = "laser";
        // Setting the same TekName twice on one probe does not count as taken.
        laser.TekName = "laser";
        Assert.True(laser.AvailableToConsole);

        // A TekName already held by another Teknique hides copy, and then even its GameObject name
        // Gamma finds nothing; an empty name hides it too.
        copy.TekName = "laser";
        Assert.False(copy.AvailableToConsole);
        Assert.Null(TekniqueManager.FindTeknique("Gamma"));

        copy.TekName = "";
        Assert.False(copy.AvailableToConsole);
    }

    [Fact]
    public void ConsoleReadsAndWritesFieldsAndProperties()
    {
        Probe probe = AddProbe("Alpha");

        Assert.Contains("speed", probe.FieldNamesArray(false));
        // The bool widens the lists to private members: secret shows in the comma-separated
        // FieldNames and in HasField only with true. A missing field reads as null.
        Assert.Contains("secret, ", probe.FieldNames(true));
        Assert.Contains("Power", probe.PropertyNamesArray(false));
        Assert.True(probe.HasField("secret", true));
        Assert.False(probe.HasField("secret", false));
        Assert.Equal(3, probe.GetFieldValue("secret", true));
        Assert.Null(probe.GetFieldValue("missing", false));

        probe.SetField("speed", 2f, false);
        // An int for the float field and a string for the int property are ignored, so speed stays
        // 2 and Power stays 5.
        probe.SetField("speed", 3, false);
        Assert.Equal(2f, probe.speed);

        probe.SetProperty("Power", 5, false);
        probe.SetProperty("Power", "high", false);
        Assert.Equal(5, probe.Power);

        // Reference-typed members accept both a value and null.
        probe.SetField("moved", new object[] { 1 }, false);
        probe.SetProperty("Label", "laser", false);
        Assert.Equal(new object[] { 1 }, probe.moved);
        Assert.Equal("laser", probe.Label);
        probe.SetField("moved", null, false);
        probe.SetProperty("Label", null, false);
        Assert.Null(probe.moved);
        Assert.Null(probe.Label);
    }

    [Fact]
    public void ConsoleInvokesMethodsAndDescribesThem()
    {
        Probe probe = AddProbe("Alpha");

        // InvokeMethod passes the arguments in order, and the describing members report Secret's
        // int return type and Move's float and int parameters.
        probe.InvokeMethod("Move", new object[] { 1.5f, 2 }, false);

        Assert.Equal(new object[] { 1.5f, 2 }, probe.moved);
        Assert.Equal(typeof(int), probe.GetMethodReturnType("Secret", false));
        Assert.Equal(new[] { typeof(float), typeof(int) }, probe.GetMethodArguments("Move", false));
        Assert.True(probe.HasMethod("Move", false));
    }
}
