/*
 * When opened, collects the charge templates for the temporary platform id that also have a status
 * template. It wraps each one in a RechargeItemData, sorts the list with MUtils.QuickSort, and
 * fills the grid with the result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static Config;
using FengBao_StaticData;


    public class UITempRechargePanel : UIPanelCtrlBase
    {
        /// <summary>
        /// Charge templates are kept only when their platform field equals this string.
        /// </summary>
        public static string TempAppId = "9876543210";

        public UISuperGrid gridCharge;

        public GameObject prefabChargeItem;
        public UIButton btnOk;

        protected override void _OnOpen(params object[] obj)
        {
            UpdateRecharge();          
        }

        public void UpdateRecharge(params object[] paras)
        {
            List<RechargeItemData> itemDatas = new List<RechargeItemData>();

            List<ChargeTemplateVO> chargeTemps = GetJuHeChargeStatusTempData();

            foreach (var chargeTemp in chargeTemps)
            {
                RechargeItemData itemData = new RechargeItemData();
                itemData.chargeTempVO = chargeTemp;
                // Every item starts with isGet false.
                itemData.isGet = false;

                itemDatas.Add(itemData);
            }

            Rank(ref itemDatas);
            gridCharge.SetInfoList<RechargeItemData>(itemDatas, prefabChargeItem, false, false);
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="dataList"></param>
        void Rank(ref List<RechargeItemData> dataList)
        {
            // A null or empty list is left unsorted. Otherwise the whole range from 0 to Count−1
            // is sorted in place.
            if (null == dataList || 0 == dataList.Count)
            {
                return;
            }

            //快速排序
            MUtils.QuickSort<RechargeItemData>(dataList, 0, dataList.Count - 1);
        }


        /// <summary>
        /// 获取临时充值中，某个状态下的数据
        /// </summary>
        /// <returns></returns>
        private List<ChargeTemplateVO> GetJuHeChargeStatusTempData()
        {
            List<ChargeTemplateVO> chargeTempList = new List<ChargeTemplateVO>();
            foreach (ChargeTemplateVO chargeTemp in ChargeTemplateVODataCenter.instance.array)
            {
                if (chargeTemp.platform == TempAppId)
                {
                    // Templates whose statusID has no status template are left out of the list.
                    if (null != ChargeStatusTemplateVODataCenter.GetTemplateVO(chargeTemp.statusID))
                    {
                        chargeTempList.Add(chargeTemp);
                    }
                }
            }
            
            return chargeTempList;
        }
    }
