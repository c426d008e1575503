/*
 * Persistent registry of teams, tournament maps and levels, reached through a static instance.
 * Team lookups scan teamList by TeamNames, and the two shared materials take the matching team's
 * custome texture. ScrambleTournamentMaps puts the player at slot 0 of each bracket list, which is
 * why rivals are read from slot 1.
 */
using UnityEngine;
using System.Collections.Generic;


public class LevelLibrary : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so the last LevelLibrary to wake overwrites it, and DontDestroyOnLoad keeps it
    /// alive across scene loads.
    /// </summary>
    public static LevelLibrary instance;
    public List<Team> teamList;
    public List<TournamentMap> TournamentMapList;
    public List<Level> levelList;

    public Material playerMat;
    public Material rivalMat;

    // Use this for initialization
    void Awake () {
        DontDestroyOnLoad(gameObject);
        instance = this;
    }


    /// <summary>
    /// Linear scan that returns the first team whose name matches, or null when none does.
    /// </summary>
    public Sprite FindShieldSprite(TeamNames teamName)
    {
        foreach(Team team in teamList)
        {
            if(team.name == teamName)
            {
                return team.shield;
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan as FindShieldSprite, returning the team's nameSign or null.
    /// </summary>
    public string FindNameSign(TeamNames teamName)
    {
        foreach (Team team in teamList)
        {
            if (team.name == teamName)
            {
                return team.nameSign;
            }
        }
        return null;
    }

    /// <summary>
    /// Puts the player's team in slot 0 of every round of every map. The team that was first in
    /// each map takes the player's old slot there, so no team is listed twice. The check only looks
    /// at map 0, so nothing is swapped if that map already starts with the player.
    /// </summary>
    public void ScrambleTournamentMaps()
    {
        if (TournamentMapList[0].firstRound[0] != PlayerController.playerController.teamPlayer)
        {
            foreach (TournamentMap map in TournamentMapList)
            {
                // The team to swap in is read from this map's first round before any change.
                TeamNames tempName = map.firstRound[0];
                // Example: firstRound [A, B, P, C] with player P gives tempName A. Slot 0 becomes
                // P and slot 2 becomes A, giving [P, B, A, C]. If P is absent, A is simply
                // overwritten.
                for (int i = 0; i < map.firstRound.Count; i++)
                {
                    if (i == 0)
                    {
                        map.firstRound[0] = PlayerController.playerController.teamPlayer;
                    }
                    else if (map.firstRound[i] == PlayerController.playerController.teamPlayer)
                    {
                        map.firstRound[i] = tempName;
                    }

                }
                // Here the player's old slot gets tempName, the team that was first in firstRound,
                // not the team that was first in semiFinalists.
                for (int i = 0; i < map.semiFinalists.Count; i++)
                {
                    if (i == 0)
                    {
                        map.semiFinalists[0] = PlayerController.playerController.teamPlayer;
                    }
                    else if (map.semiFinalists[i] == PlayerController.playerController.teamPlayer)
                    {
                        map.semiFinalists[i] = tempName;
                    }
                }
                for (int i = 0; i < map.finalists.Count; i++)
                {
                    if (i == 0)
                    {
                        map.finalists[0] = PlayerController.playerController.teamPlayer;
                    }
                    else if (map.finalists[i] == PlayerController.playerController.teamPlayer)
                    {
                        map.finalists[i] = tempName;
                    }
                }
            }
        }
        // Runs even when no swap happened, so the player material is refreshed on every call.
        SetCustomePlayer();
    }
    /// <summary>
    /// Writes into the shared playerMat asset. If no team matches, the texture stays as it was;
    /// with several matches, the last one wins.
    /// </summary>
    public void SetCustomePlayer()
    {
        foreach (Team team in teamList)
        {
            if (team.name == PlayerController.playerController.teamPlayer)
            {
                playerMat.mainTexture = team.custome;
            }
        }
    }
    /// <summary>
    /// Same lookup for rivalMat; an unknown rival leaves the previous rival texture in place.
    /// </summary>
    public void SetCustomeRival(TeamNames teamRival )
    {
        foreach (Team team in teamList)
        {
            if (team.name == teamRival)
            {
                rivalMat.mainTexture = team.custome;
            }
        }
    }

    public TeamNames SearchTeamRivalName(int indexTournament, int round, bool itIsDefault = false)
    {
        
        TeamNames rivalTeam;
        // The default path ignores indexTournament and round and reads map 0's first round.
        if (itIsDefault)
        {
            rivalTeam = TournamentMapList[0].firstRound[1];
        }
        else { 
        // Round 0 reads firstRound, 1 reads semiFinalists, and any other value, negatives
        // included, reads finalists.
        switch (round)
        {
            case 0:
                rivalTeam = TournamentMapList[indexTournament].firstRound[1];
                break;
            case 1:
                rivalTeam = TournamentMapList[indexTournament].semiFinalists[1];
                    break;
            default:
                rivalTeam = TournamentMapList[indexTournament].finalists[1];
                break;
        }
        }
        return rivalTeam;
    }
}
