/*
 * Creates one GCMessage object for each entry in a fixed list and calls GetObservers on each of
 * them when the component starts. NetService requires this component, so both sit on the same
 * GameObject, and NetService.AnalysisMsg later looks up handlers in GCMessage.dicMessageMethod.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game;
using com.game.manager;
using com.u3d.bases.loader;
using com.u3d.bases.display.character;
using com.net.u3d.request;

public class RegisterService : MonoBehaviour
{

    /// <summary>
    /// The list has 49 entries, and HeronewGCMessage and ArenaGCMessage each appear twice, so two
    /// objects of each are created and GetObservers runs on both. The list is local and is dropped
    /// when the method returns.
    /// </summary>
    public static void registerMessageReciever()
    {
        List<GCMessage> list = new List<GCMessage>();
        list.Add(new TaskGCMessage());
        list.Add(new PvpGCMessage());
        list.Add(new BagInfoGCMessage());
        list.Add(new HeronewGCMessage());
        list.Add(new RoleGCMessage());
        list.Add(new WarGCMessage());
        list.Add(new PhysicalGCMessage());
        list.Add(new RecruitGCMessage());
        list.Add(new HeronewGCMessage());
        list.Add(new EquipGCMessage());
        list.Add(new MallGCMessage());
        list.Add(new ArenaGCMessage());
        list.Add(new OrnamentGCMessage());
        list.Add(new RankGCMessage());
        list.Add(new EmailGCMessage());
        list.Add(new ArenaGCMessage());
        list.Add(new SystemGCMessage());
        list.Add(new LotteryGCMessage());
        list.Add(new WarDailyGCMessage());
        list.Add(new ClimbGCMessage());
        list.Add(new MysteryShopGCMessage());
        list.Add(new BossGCMessage());
        list.Add(new FateGCMessage());
        list.Add(new SmelterGCMessage());
        list.Add(new BroadcastGCMessage());
        list.Add(new ImpressGCMessage());
        list.Add(new SignInGCMessage());
        list.Add(new FlagGCMessage());
        list.Add(new MammonGCMessage());
        list.Add(new SpecialPriceShopGCMessage());
        list.Add(new LevelupfundGCMessage());
        list.Add(new ChargeGCMessage());
        list.Add(new MonthCardGCMessage());
        list.Add(new NewguideGCMessage());
        list.Add(new CdkGCMessage());
        list.Add(new RedpointGCMessage());
        list.Add(new ActivityGCMessage());
        list.Add(new ClubGCMessage());
        list.Add(new ClubGiftGCMessage());
        list.Add(new ClubBattleGCMessage());
        list.Add(new OffonGCMessage());
        list.Add(new ShareGCMessage());
        list.Add(new ClubDiceGCMessage());
        list.Add(new WarhighestGCMessage());
        list.Add(new ArtifactGCMessage());
        list.Add(new ContestGCMessage());
        list.Add(new ChargefeeGCMessage());
        list.Add(new TurntableGCMessage());
        list.Add(new MineGCMessage());
        // GetObservers runs in list order, one object after another.
        foreach (GCMessage message in list)
        {
            message.GetObservers();
        }
    }

    /// <summary>
    /// Start runs after the Awake calls of the scene's objects, so registration follows
    /// NetService.Awake on the same GameObject.
    /// </summary>
    void Start()
    {
        registerMessageReciever();
    }

}
