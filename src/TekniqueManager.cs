using Wenzil.Console;
using System.Collections.Generic;
using RageTek;
using UnityEngine;
using System.Linq.Expressions;
using System.Xml.Serialization;


/// <summary>
/// Searches the Scene on Demand for existing RageTekniques
/// </summary>
public static class TekniqueManager
{

    /// <summary>
    /// Finds an existing Teknique in the scene. Returns null if can't find one or if not AvailableToConsole
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static RageTeknique FindTeknique(string name)
    {
        // Every lookup scans all active RageTekniques in the scene, so avoid calling this every
        // frame.
        RageTeknique[] tekniques = GameObject.FindObjectsOfType<RageTeknique>();
        foreach (RageTeknique tek in tekniques)
        {
            if (tek.TekName == name && tek.AvailableToConsole)
                return tek;
        }
        // The fallback matches the GameObject name but still requires AvailableToConsole, so a
        // Teknique with an empty or duplicate TekName is never found this way either.
        Console.Log("Can't find a RageTeknique by that name, looking for GameObjects by that name.");
        foreach (RageTeknique tek in tekniques)
        {
            if (tek.gameObject.name == name && tek.AvailableToConsole)
                return tek;
        }
        return null;
    }
    /// <summary>
    /// Finds an existing Teknique in the scene without displaying messages in the console.
    /// Returns null if can't find one or if not AvailableToConsole.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static RageTeknique FindTekniqueSilent(string name)
    {
        RageTeknique[] tekniques = GameObject.FindObjectsOfType<RageTeknique>();
        foreach (RageTeknique tek in tekniques)
        {
            if (tek.TekName == name && tek.AvailableToConsole)
                return tek;
        }
        return null;
    }
    /// <summary>
    /// Returns an Array of all the Tekniques found in the current Scene.
    /// </summary>
    /// <returns>Array of RageTeknique</returns>
    public static RageTeknique[] ListTekniques()
    {
        return GameObject.FindObjectsOfType<RageTeknique>();
    }
    /// <summary>
    /// makes a List of Tekniques by State
    /// </summary>
    /// <param name="state">State that you want to check for</param>
    /// <returns></returns>
    public static List<RageTeknique> ListTekniquesByGameState(GameState state)
    {
        List<RageTeknique> tekniques = new List<RageTeknique>();        
        // ListTekniques is searched again for the loop test and for each element, so every
        // iteration scans the scene.
        for (int t = 0; t < ListTekniques().Length; t++)
        {
            RageTeknique tek = ListTekniques()[t];
            // Exact state equality is used here as well, the same as the RageTeknique update gate.
            if (tek.ExecuteInState == state && tek.UseStateMachine)
                tekniques.Add(tek);
        }
        return tekniques;
    }
    /// <summary>
    /// Lists all names of all existing AvaiableToConsole Tekniques in the scene
    /// </summary>
    /// <returns>List of strings</returns>
    public static List<string> ListTekniqueNames()
    {
        List<string> names = new List<string>();
        RageTeknique[] tekniques = GameObject.FindObjectsOfType<RageTeknique>();
        foreach (RageTeknique tek in tekniques)
        {
            if (tek.AvailableToConsole)
                names.Add(tek.TekName);
        }
        return names;
    }
    /// <summary>
    /// Determines if a requested TekName is already takien by another known Teknique 
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool IsTekNameTaken(string name, RageTeknique tek)
    {
        // A null name is not caught here and goes on to the duplicate check.
        if (name == string.Empty)
        {
            Debug.Log("TekName can't be empty");
            return true;
        }
        for (int t = 0; t < ListTekniques().Length; t++)
        {
            if (name == ListTekniques()[t].TekName)
            {
                // The Teknique being renamed is skipped, so keeping its own name is not counted as
                // a clash.
                if (tek == ListTekniques()[t])
                    continue;

                Debug.Log("TekName '" + name + "' is already taken. Use a TekName that isn't taken yet.");
                return true;
            }
        }
        return false;
    }
}
