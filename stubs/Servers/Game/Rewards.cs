// Stand-in for the game server: gives a reward of the designers' rows (an item type of EItemType, an
// id and a count) to the role, the currencies into its resources and items into its bag, pushed.
namespace Servers.Game
{
    public static class Rewards
    {
        public static void Give(Role role, int type, int id, int count)
        {
            if (count <= 0)
                return;
            switch ((EItemType)type)
            {
                case EItemType.Gold: role.Res.gold += count; break;
                case EItemType.Diamond: role.Res.diamond += count; break;
                case EItemType.PlayerExp: role.AddExp(count); return;
                case EItemType.Honor: role.Res.exploit += count; break;
                case EItemType.herosoul: role.Res.herosoul += count; break;
                case EItemType.Essence: role.Res.essence += count; break;
                case EItemType.RouletteScore: role.Res.turntableessence += count; break;
                case EItemType.Mineral: role.Res.mineral += count; break;
                case EItemType.NormalItem: case EItemType.EquipmentAndDebris: Bag.AddItem(role, id, count); return;
                default: return;
            }
            role.PushRes();
        }
    }
}
