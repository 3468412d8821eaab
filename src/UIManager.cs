/*
 * Maps game states to UI containers and, on each state change, hides the containers whose flag is
 * cleared and shows those whose flag is set. GameStateUIReference pairs one state value with one
 * container. SetActiveUI sorts the containers into two scratch lists, applies the hides and then
 * the shows, and empties both lists for the next call.
 */
using System.Collections.Generic;
using RageTek;
using UnityEngine;

[System.Serializable]
public class GameStateUIReference
{
    public GameState state;
    public GameObject uiContainer;

    /// <summary>
    /// Reads uiContainer itself, so a container enabled in the scene or from outside counts as shown.
    /// </summary>
    public bool IsActive { get { return uiContainer.activeSelf; } }

    public void ActivateUIContainer()
    {
        uiContainer.SetActive(true);
    }
    public void DeactivateUIContainer()
    {
        uiContainer.SetActive(false);
    }
}

public class UIManager : RageTeknique
{
    public GameStateUIReference[] uis;

    private static UIManager _instance;
    /// <summary>
    /// The manager is found on first use and cached. It stays null if the scene has no UIManager.
    /// </summary>
    public static UIManager instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<UIManager>();
            return _instance;
        }
    }

    private List<GameStateUIReference> _toBeActivated = new List<GameStateUIReference>();
    private List<GameStateUIReference> _toBeDeactivated = new List<GameStateUIReference>();
    public void SetActiveUI(GameState state)
    {
        foreach (GameStateUIReference ui in uis)
            foreach (RageTek.GameState gState in System.Enum.GetValues(typeof(RageTek.GameState)))
                if ((state & gState) != 0)
                {
                    // A container matches only when its state equals one of the enum's defined
                    // values exactly. It is queued only if its visibility actually needs to
                    // change.
                    if (ui.state == gState && !ui.IsActive)
                        _toBeActivated.Add(ui);
                }
                else if (ui.state == gState && ui.IsActive)
                    _toBeDeactivated.Add(ui);

        // Hides run before shows.
        var eTD = _toBeDeactivated.GetEnumerator();
        while (eTD.MoveNext())
        {
            GameStateUIReference tb = eTD.Current;
            var eTA = _toBeActivated.GetEnumerator();
            while (eTA.MoveNext())
            {
                GameStateUIReference ta = eTA.Current;
                if (tb == ta)
                    _toBeDeactivated.Remove(tb);
            }
            tb.DeactivateUIContainer();
        }
        var eTB = _toBeActivated.GetEnumerator();
        while (eTB.MoveNext())
        {
            GameStateUIReference ta = eTB.Current;
            ta.ActivateUIContainer();
        }

        // Both lists are fields reused on every call, so they must be emptied here or stale
        // entries would be applied again.
        _toBeDeactivated.Clear();
        _toBeActivated.Clear();
    }
}
