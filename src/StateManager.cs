/*
 * Keeps the current game state as bit flags and, when it changes, runs the exit and enter
 * callbacks of the Tekniques that share those flags; while locked, changes are refused.
 */
using RageTek;
using Wenzil.Console;
using UnityEngine;


static public class StateManager
{

    static bool _lock = false;
    public static bool Locked { get { return _lock; } }

    static GameState _currentState = GameState.Null;
    public static GameState State { get { return _currentState; } }

    public static void SetNewState(GameState newState)
    {
        if (_lock)
        {
            Console.Log("GameState is currently locked");
            return;
        }
        
        // Exit runs before the state is replaced, so it tests the old flags;
        // internalOnGameStateExit ignores repeat calls when a Teknique shares several flags.
        foreach (GameState state in System.Enum.GetValues(typeof(GameState)))
        {
            if ((_currentState & state) != 0)
                foreach (RageTeknique tek in TekniqueManager.ListTekniques())
                    if ((tek.ExecuteInState & state) != 0)
                        tek.internalOnGameStateExit();
        }

        _currentState = newState;
        UIManager.instance.SetActiveUI(_currentState);
        Console.Log("New GameState is " + newState.ToString());

        // Enter runs after the UI has switched and tests the new flags, so a Teknique in both the
        // old and new state exits and then enters again.
        foreach (GameState state in System.Enum.GetValues(typeof(GameState)))
        {
            if ((_currentState & state) != 0)
                foreach (RageTeknique tek in TekniqueManager.ListTekniques())
                    if ((tek.ExecuteInState & state) != 0)
                        tek.internalOnGameStateEnter();
        }
    }
    /// <summary>
    /// Setting the lock to the value it already has only logs a message.
    /// </summary>
    public static void SetLock(bool newLock)
    {
        if (_lock == newLock)
        {
            if (_lock)
                Console.Log("GameState is already locked!");
            else
                Console.Log("GameState is already unlocked!");
            return;
        }

        _lock = newLock;
        if (_lock)
            Console.Log("GameState is now locked!");
        else
            Console.Log("GameState is now unlocked!");
    }

    /// <summary>
    /// True when state shares any flag with the current one, not only on an exact match.
    /// </summary>
    public static bool IsState(GameState state)
    {
        return ((_currentState & state) != 0);
    }
}
