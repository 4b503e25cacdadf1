// Stand-in for the game server: what a row's (item type, id, count) means for the role, the way
// the client counts it (ShopUtil.GetCostOwnNum, MaterialOriginPanel): the currencies of the role's
// resources, stamina and energy, bag items and equipment, heroes. Every job that pays or rewards by the rows goes through here.
namespace Servers.Game
{
    public static class Items
    {
        /// <summary>How much of it the role holds.</summary>
        public static long CountOf(Role role, int type, int id)
        {
            RoleResBean res = role.Res;
            switch ((EItemType)type)
            {
                case EItemType.Gold: return res.gold;
                case EItemType.Diamond: return res.diamond;
                case EItemType.Strength: return Physical.Of(role).physical;
                case EItemType.Energy: return Physical.Of(role).energy;
                case EItemType.Honor: return res.exploit;
                case EItemType.herosoul: return res.herosoul;
                case EItemType.Essence: return res.essence;
                case EItemType.GoldPetScore: return res.goldPetScore;
                case EItemType.ArtifactSsence: return res.artifactessence;
                case EItemType.Mineral: return res.mineral;
                case EItemType.RouletteScore: return res.turntableessence;
                case EItemType.vipnumber: return role.Info.vipIntegral;
                case EItemType.ClubContribute: return Club.MemberOf(role)?.Cur ?? 0;
                case EItemType.NormalItem:
                case EItemType.GoodieBag:
                case EItemType.ExpItem:
                case EItemType.EquipmentAndDebris: return Bag.CountOf(role, id);
                default: return 0;
            }
        }

        /// <summary>Takes it from the role, or nothing and false when the role holds too little.</summary>
        public static bool Take(Role role, int type, int id, long count)
        {
            if (count < 0 || CountOf(role, type, id) < count)
                return false;
            Change(role, type, id, -count);
            return true;
        }

        /// <summary>Gives it to the role; the change is pushed.</summary>
        public static void Give(Role role, int type, int id, long count) => Change(role, type, id, count);

        private static void Change(Role role, int type, int id, long count)
        {
            RoleResBean res = role.Res;
            switch ((EItemType)type)
            {
                case EItemType.Gold: res.gold += count; break;
                case EItemType.Diamond: res.diamond += (int)count; break;
                case EItemType.Honor: res.exploit += (int)count; break;
                case EItemType.herosoul: res.herosoul += (int)count; break;
                case EItemType.Essence: res.essence += (int)count; break;
                case EItemType.GoldPetScore: res.goldPetScore += (int)count; break;
                case EItemType.ArtifactSsence: res.artifactessence += (int)count; break;
                case EItemType.Mineral: res.mineral += (int)count; break;
                case EItemType.RouletteScore: res.turntableessence += (int)count; break;
                case EItemType.HeroExp: res.expPool += (int)count; break;
                case EItemType.PlayerExp: role.AddExp((int)count); return;
                case EItemType.Strength: Physical.Add(role, (int)count, 0); return;
                case EItemType.Energy: Physical.Add(role, 0, (int)count); return;
                case EItemType.vipnumber: role.Info.vipIntegral += (int)count; role.PushInfo(); return;
                case EItemType.ClubContribute: Club.AddContribution(role, (int)count); return;
                case EItemType.Hero:
                    for (int i = 0; i < count; i++)
                        Heroes.Gain(role, id);
                    return;
                case EItemType.NormalItem:
                case EItemType.GoodieBag:
                case EItemType.ExpItem:
                case EItemType.EquipmentAndDebris:
                    if (count > 0)
                        Bag.AddItem(role, id, (int)count);
                    else
                        Bag.TakeItem(role, id, (int)-count);
                    return;
                default: return;
            }
            role.PushRes();
        }
    }
}
