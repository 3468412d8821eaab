/*
 * Exercises StateManager: panel switching through UIManager, enter and exit hooks on state-machine
 * Tekniques, the lock, flag queries, and which update hooks run in which state. GameState values
 * combine as flags.
 */
using RageTek;
using UnityEngine;
using Xunit;

public class StateTests : SceneTest
{
    [Fact]
    public void NewStateSwitchesPanelsAndHooksOnce()
    {
        UIManager ui = AddUI();
        Probe menu = AddProbe("Menu", true, GameState.MainMenu);
        Probe both = AddProbe("Both", true, GameState.MainMenu | GameState.Playing);
        // AddUI orders panels MainMenu, Playing, Paused; the Paused panel is shown beforehand so
        // that the switch to MainMenu must also hide it.
        ui.uis[2].uiContainer.SetActive(true);

        StateManager.SetNewState(GameState.MainMenu);
        Assert.True(ui.uis[0].uiContainer.activeSelf);
        Assert.False(ui.uis[1].uiContainer.activeSelf);
        Assert.False(ui.uis[2].uiContainer.activeSelf);
        Assert.Equal(1, menu.enters);

        // Though both probes still match the combined state, each gets an exit and a new enter:
        // menu ends at 1 exit and 2 enters, and both, which entered MainMenu too, also at 1 exit
        // and 2 enters.
        StateManager.SetNewState(GameState.MainMenu | GameState.Playing);
        Assert.Equal(1, menu.exits);
        Assert.Equal(2, menu.enters);
        Assert.Equal(2, both.enters);
        Assert.Equal(1, both.exits);

        // Moving to Playing gives menu a second exit and no enter, since Playing lacks its
        // MainMenu flag.
        StateManager.SetNewState(GameState.Playing);
        Assert.False(ui.uis[0].uiContainer.activeSelf);
        Assert.True(ui.uis[1].uiContainer.activeSelf);
        Assert.Equal(2, menu.exits);
        Assert.Equal(2, menu.enters);
    }

    [Fact]
    public void LockedStateDoesNotChange()
    {
        AddUI();
        StateManager.SetNewState(GameState.Playing);

        // While locked, SetNewState leaves Playing in place; after unlocking, the same call goes
        // through.
        StateManager.SetLock(true);
        StateManager.SetNewState(GameState.Paused);
        Assert.Equal(GameState.Playing, StateManager.State);

        StateManager.SetLock(false);
        StateManager.SetNewState(GameState.Paused);
        Assert.Equal(GameState.Paused, StateManager.State);
    }

    [Fact]
    public void IsStateAnswersForAnyGivenFlag()
    {
        AddUI();
        StateManager.SetNewState(GameState.Playing);

        // IsState is true when any one of the given flags is the current state.
        Assert.True(StateManager.IsState(GameState.Playing | GameState.Paused));
        Assert.False(StateManager.IsState(GameState.MainMenu | GameState.Paused));
    }

    [Fact]
    public void StateMachineTekniquesUpdateOnlyInTheirState()
    {
        AddUI();
        Probe gated = AddProbe("Gated", true, GameState.Playing);
        Probe free = AddProbe("Free");

        // In MainMenu the gated probe gets no hook at all, while the free probe, outside the state
        // machine, updates each step; after the switch to Playing the gated one has one of each
        // hook and the free one two.
        StateManager.SetNewState(GameState.MainMenu);
        Engine.Step(0.1f);
        Assert.Equal(0, gated.updates + gated.lateUpdates + gated.fixedUpdates);
        Assert.Equal(1, free.updates);

        StateManager.SetNewState(GameState.Playing);
        Engine.Step(0.1f);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { gated.updates, gated.lateUpdates, gated.fixedUpdates });
        Assert.Equal(new[] { 2, 2, 2 }, new[] { free.updates, free.lateUpdates, free.fixedUpdates });
    }
}
