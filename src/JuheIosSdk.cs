    /// <summary>
    /// A lazily created single instance reached through GetInstance, which JuheIosCallback calls
    /// with the signature reply payload and the stored original payment string.
    /// </summary>
    public class JuheIosSdk
    {
        private static JuheIosSdk _instance;

        /// <summary>
        /// Creates the instance on the first call and returns that same instance afterward.
        /// </summary>
        public static JuheIosSdk GetInstance()
        {
            if (_instance == null)
            {
                _instance = new JuheIosSdk();
            }
            return _instance;
        }

        public void SDKBuyProduct(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
        {
            string roleId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
            string roleName = RoleDataCenter.roleInfoData.roleInfoBean.name;
            if (!FunctionOpenMgr.CheckFunctionOffByGM((int)GmCmdOpenId.DOWN_JUHE_ON))
            {
            }
        }
        public void RealPay(string needcheckmsg,string originStr)
        {
        }
    }
