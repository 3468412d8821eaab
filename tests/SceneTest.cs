using System.Reflection;
using RageTek;
using UnityEngine;
using Xunit;

// The stand-in's scene and the StateManager are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene, in the Null state, unlocked.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        SetStatic("_currentState", GameState.Null);
        SetStatic("_lock", false);
    }

    static void SetStatic(string field, object value)
    {
        typeof(StateManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }

    /// <summary>
    /// A Teknique on its own GameObject, its serialized state fields set as a scene would.
    /// </summary>
    protected static Probe AddProbe(string name, bool useStateMachine = false, GameState executeInState = GameState.Null)
    {
        Probe probe = new GameObject(name).AddComponent<Probe>();
        typeof(RageTeknique).GetField("_useStateMachine", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(probe, useStateMachine);
        typeof(RageTeknique).GetField("_executeInState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(probe, executeInState);
        return probe;
    }

    /// <summary>
    /// A UIManager with one panel, hidden, for each state.
    /// </summary>
    protected static UIManager AddUI()
    {
        UIManager ui = new GameObject("UI").AddComponent<UIManager>();
        GameState[] states = { GameState.MainMenu, GameState.Playing, GameState.Paused };
        ui.uis = new GameStateUIReference[states.Length];
        for (int i = 0; i < states.Length; i++)
        {
            GameObject panel = new GameObject(states[i] + " panel");
            panel.SetActive(false);
            ui.uis[i] = new GameStateUIReference { state = states[i], uiContainer = panel };
        }
        return ui;
    }
}

/// <summary>
/// A Teknique that counts its hooks, with members for the console to reach by reflection.
/// </summary>
public class Probe : RageTeknique
{
    public int enters, exits, updates, lateUpdates, fixedUpdates;
    public float speed = 1f;
    int secret = 3;
    public int Power { get; set; }
    public string Label { get; set; }
    public object[] moved;

    public override void OnGameStateEnter() { enters++; }
    public override void OnGameStateExit() { exits++; }
    public override void TekUpdate() { updates++; }
    public override void TekLateUpdate() { lateUpdates++; }
    public override void TekFixedUpdate() { fixedUpdates++; }
    public void Move(float x, int y) { moved = new object[] { x, y }; }
    public int Secret() { return secret; }
}
