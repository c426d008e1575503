/*
 * Keeps one PlayerData, which starts with a new player's values. Before a save it is rebuilt from
 * PlayerController, ResourcesManager, UpgradeManager, MusicSoundManager, RechargeTimeManager and
 * MissionsController, and a successful load replaces it. Saving and loading go through
 * IdentityServicesManager, whose OnGameSave and OnGameLoad events answer each call; each call adds
 * a handler that removes itself on the first answer. LoadPlayerData only fills playerData, so
 * UpdateGameWithPlayerData must follow to push the values into the game.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FenbeTec;

/// <summary>
/// Builds the PlayerData from the game's managers and saves it with the signed-in identity service;
/// loads it back and applies it to the game.
/// </summary>
public class PlayerDataManager : Singleton<PlayerDataManager>
{
    public enum DataDownloadResultCode
    {
        ServerDownloadSucessfull,
        ServerEmpty,
        ServerFail
    }

    /// <summary>
    /// The codes are the enum positions: Ok is 0, Empty is 1 and Error is 2.
    /// </summary>
    public const int ResultCodeOk = (int)DataDownloadResultCode.ServerDownloadSucessfull;
    public const int ResultCodeEmpty = (int)DataDownloadResultCode.ServerEmpty;
    public const int ResultCodeError = (int)DataDownloadResultCode.ServerFail;

    // A new player's values
    public int startingEnergy = 10;
    public int startingMaxEnergy = 10;
    public int startingCoins = 0;
    public int startingCash = 0;
    public int startingLevelCount = 1;
    public TeamNames startingTeam;

    public PlayerData playerData;

    void Awake()
    {
        SetPlayerDataDefaultValues();
    }

    public void SetPlayerDataDefaultValues()
    {
        playerData = new PlayerData();
        playerData.levelCount = startingLevelCount;
        playerData.energy = startingEnergy;
        playerData.maxEnergy = startingMaxEnergy;
        playerData.coins = startingCoins;
        playerData.cash = startingCash;
        playerData.teamPlayer = startingTeam;
        // The starting team counts as already bought.
        playerData.teamPurchased = new List<TeamNames> { startingTeam };
        // Set to EN here rather than from a field, the same value LocalizationText starts with.
        playerData.language = "EN";
    }

    /// <summary>
    /// Saves nothing until a service is signed in, so a new session never overwrites the saved game
    /// before it is loaded. onSaved gets ResultCodeOk or ResultCodeError.
    /// </summary>
    public void BuildAndSavePlayerData(Action<int> onSaved = null)
    {
        // playerData is replaced even when the save is skipped, so the in-memory copy follows the
        // game either way.
        playerData = BuildPlayerData();
        if (!IdentityServicesManager.Instance.IsLoggedIn)
        {
            Debug.LogWarning("Player data not saved: no service signed in.");
            return;
        }
        // Declared as null first so that the lambda can refer to itself when it unsubscribes.
        Action<RequestResult> handler = null;
        handler = result =>
        {
            IdentityServicesManager.Instance.OnGameSave -= handler;
            if (onSaved != null)
            {
                onSaved(result == RequestResult.Success ? ResultCodeOk : ResultCodeError);
            }
        };
        // Subscribed before Save because LocalStorage answers synchronously inside Save, and an
        // answer raised before subscribing would be missed.
        IdentityServicesManager.Instance.OnGameSave += handler;
        IdentityServicesManager.Instance.Save(playerData);
    }

    /// <summary>
    /// An empty save gives a new player's values.
    /// </summary>
    public void LoadPlayerData(Action<int> callback)
    {
        Action<object, RequestResult> handler = null;
        handler = (game, result) =>
        {
            IdentityServicesManager.Instance.OnGameLoad -= handler;
            if (result == RequestResult.Success)
            {
                // The cast holds because Load<PlayerData> makes the storage read the JSON as
                // PlayerData.
                playerData = (PlayerData)game;
                callback(ResultCodeOk);
            }
            else if (result == RequestResult.Empty)
            {
                // Resets playerData to the starting values and discards whatever was built or
                // loaded before.
                SetPlayerDataDefaultValues();
                callback(ResultCodeEmpty);
            }
            else
            {
                // On failure playerData is left as it was.
                callback(ResultCodeError);
            }
        };
        // Subscribed before Load for the same reason, since LocalStorage answers within Load.
        IdentityServicesManager.Instance.OnGameLoad += handler;
        IdentityServicesManager.Instance.Load<PlayerData>();
    }

    PlayerData BuildPlayerData()
    {
        PlayerController player = PlayerController.playerController;
        PlayerData data = new PlayerData();
        // Milliseconds since the Unix epoch, in UTC.
        data.saveTimeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        data.levelCount = player.levelCount;
        data.rouletteCount = player.rouletteCount;
        data.energy = ResourcesManager.Energy;
        data.maxEnergy = ResourcesManager.MaxEnergy;
        data.maxEnergyLevel = ResourcesManager.MaxEnergyLevel;
        data.coins = ResourcesManager.Coins;
        data.cash = ResourcesManager.Cash;
        // The lists and the array are copied, so later play does not change the object being
        // saved.
        data.levelRecordsScore = new List<int>(player.levelRecordsScore);
        data.LevelRecordsScoreArcade = new List<int>(player.LevelRecordsScoreArcade);
        data.specialShoots = player.specialShoots;
        data.specialSmallShoots = player.specialSmallShoots;
        data.specialBigShoots = player.specialBigShoots;
        data.TournamentWinCount = (int[])player.TournamentWinCount.Clone();

        data.upgradePotencyPurchased = UpgradeManager.upgradeManager.upgradePotencyPurchased;
        data.upgradeControlPurchased = UpgradeManager.upgradeManager.upgradeControlPurchased;
        data.upgradePowerUpEffectPurchased = UpgradeManager.upgradeManager.upgradePowerUpEffectPurchased;
        data.upgradeMoreShoots = UpgradeManager.upgradeManager.upgradeMoreShoots;

        data.totalShootsStats = player.totalShootsStats;
        data.goalsStats = player.GoalsStats;
        data.boxesCollapseStats = player.boxesCollapseStats;
        data.targetsStats = player.targetsStats;
        data.energyUsedStats = player.energyUsedStats;
        // Counts the tournaments won at least three times; for example, wins of {3, 1, 5} give 2
        // trophies.
        data.trophiesCollectedStats = Array.FindAll(player.TournamentWinCount, wins => wins >= 3).Length;
        data.powerUpsUsedStats = player.powerUpsUsedStats;

        data.teamPlayer = player.teamPlayer;
        data.teamPurchased = new List<TeamNames>(player.teamsPurchased);

        data.muteMusic = MusicSoundManager.instance.MuteMusic;
        data.muteFXSound = MusicSoundManager.instance.MuteFXSound;
        data.language = LocalizationText.GetLanguage();

        // The recharge state is saved so that RechargeTimeManager can resume from it on load.
        data.lastTimeChecked = RechargeTimeManager.instance.lastTimeChecked;
        data.energyAccumulator = RechargeTimeManager.instance.energyAccumulator;

        data.missionProgressList = new List<ProgressDataMission>();
        foreach (Mission mission in MissionsController.instance.missionList)
        {
            // Missions are stored by name, so on load they are matched by name and not by position
            // in missionList.
            data.missionProgressList.Add(new ProgressDataMission(mission.name, mission.actualQuantity, mission.completed, mission.reclaimed));
        }
        return data;
    }

    /// <summary>
    /// Lists shorter than the game's, as a new player's are, leave zeros in the rest.
    /// </summary>
    public void UpdateGameWithPlayerData()
    {
        PlayerController player = PlayerController.playerController;
        PlayerData data = playerData;

        player.levelCount = data.levelCount;
        player.rouletteCount = data.rouletteCount;
        ResourcesManager.MaxEnergy = data.maxEnergy;
        ResourcesManager.MaxEnergyLevel = data.maxEnergyLevel;
        ResourcesManager.EnergyOverdose = data.energy;
        ResourcesManager.Coins = data.coins;
        ResourcesManager.Cash = data.cash;
        // CopyInto writes into the game's existing lists and array and keeps their length, so
        // extra saved entries are dropped.
        CopyInto(player.levelRecordsScore, data.levelRecordsScore);
        CopyInto(player.LevelRecordsScoreArcade, data.LevelRecordsScoreArcade);
        CopyInto(player.TournamentWinCount, data.TournamentWinCount);
        player.specialShoots = data.specialShoots;
        player.specialSmallShoots = data.specialSmallShoots;
        player.specialBigShoots = data.specialBigShoots;

        UpgradeManager.upgradeManager.upgradePotencyPurchased = data.upgradePotencyPurchased;
        UpgradeManager.upgradeManager.upgradeControlPurchased = data.upgradeControlPurchased;
        UpgradeManager.upgradeManager.upgradePowerUpEffectPurchased = data.upgradePowerUpEffectPurchased;
        UpgradeManager.upgradeManager.upgradeMoreShoots = data.upgradeMoreShoots;
        // Called after all four upgrade values are set, so it works from the loaded ones.
        UpgradeManager.upgradeManager.ApplyUpgrades();

        player.totalShootsStats = data.totalShootsStats;
        player.GoalsStats = data.goalsStats;
        player.boxesCollapseStats = data.boxesCollapseStats;
        player.targetsStats = data.targetsStats;
        player.energyUsedStats = data.energyUsedStats;
        player.powerUpsUsedStats = data.powerUpsUsedStats;

        player.teamPlayer = data.teamPlayer;
        // A copy, so the game's list and playerData do not share entries.
        player.teamsPurchased = new List<TeamNames>(data.teamPurchased);
        LevelLibrary.instance.ScrambleTournamentMaps();

        MusicSoundManager.instance.MuteMusic = data.muteMusic;
        MusicSoundManager.instance.MuteFXSound = data.muteFXSound;
        // A missing or empty language keeps the current one.
        if (!string.IsNullOrEmpty(data.language))
        {
            LocalizationText.SetLanguage(data.language);
        }

        foreach (Mission mission in MissionsController.instance.missionList)
        {
            // A mission with no saved entry, or a save with no list at all, starts at zero, not
            // completed and not reclaimed.
            ProgressDataMission progress = data.missionProgressList == null ? null : data.missionProgressList.Find(saved => saved.name == mission.name);
            mission.actualQuantity = progress == null ? 0 : progress.actualQuantity;
            mission.completed = progress != null && progress.completed;
            mission.reclaimed = progress != null && progress.reclaimed;
        }

        // After the energy, so the time the game was closed adds to the saved energy.
        RechargeTimeManager.instance.SetState(data.lastTimeChecked, data.energyAccumulator);
    }

    static void CopyInto(IList<int> target, IList<int> source)
    {
        // The loop runs over target, so its length never changes; for example, a target of length
        // 5 and a source of {7, 2} give {7, 2, 0, 0, 0}.
        for (int i = 0; i < target.Count; i++)
        {
            target[i] = source != null && i < source.Count ? source[i] : 0;
        }
    }
}
