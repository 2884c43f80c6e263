/*
 * Connects the shop UI to the IAPBase purchase system. Awake runs setup only when IAPBase exists
 * and is globally initialized. Setup loads the product ids, routes clicks to IAPBase.Buy and maps
 * finished purchases back to a TypeInApp value, which is raised through BuyPackage. The position
 * of each id in the list must match the TypeInApp values, because both the buy and purchase paths
 * index by them.
 */
using UnityEngine;
using UnityEngine.Events;

namespace InAppGTA
{
    public class InAppController : MonoBehaviour
    {
        public static InAppController Instance;
        /// <summary>
        /// Starts with an empty delegate so it can be raised without a null check.
        /// </summary>
        public event UnityAction<TypeInApp> BuyPackage = delegate { };
        public event UnityAction<TypeInApp> ClickBuyPackage;

        /// <summary>
        /// Product ids in the order IAPBase returns them; null until setup runs.
        /// </summary>
        private string[] ListIdAllInApp;

        private bool InitBaseInApp;

        private void Awake()
        {
            Instance = this;

            // Setup happens only here, so if IAPBase is missing or not initialized, purchases and
            // prices stay unavailable.
            if (IAPBase.Instance != null)
            {
                if (IAPBase.Instance.GlobalInit)
                {
                    Init_InApp();
                }
                else
                {
                    Debug.Log("InAppController error: IAPBase is not init");
                }
            }
            else
            {
                Debug.LogError("InAppController error: IAPBase is null");
            }
        }

        /// <summary>
        /// Returns one full price string per product id, in id order, or null when no ids were
        /// loaded.
        /// </summary>
        public string[] GetPrice()
        {
            if (ListIdAllInApp != null && ListIdAllInApp.Length > 0)
            {
                string[] result = new string[ListIdAllInApp.Length];
                for (int i = 0; i < ListIdAllInApp.Length; i++)
                {
                    result[i] = IAPBase.Instance.GetPriceFull(ListIdAllInApp[i]);
                }
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The shop's buy button for a package.
        /// </summary>
        public void OnClickBuyPackage(TypeInApp package)
        {
            if (ClickBuyPackage != null)
            {
                ClickBuyPackage(package);
            }
        }

        private void Init_InApp()
        {
            ListIdAllInApp = IAPBase.Instance.GetIdAllItems();

            // The package's numeric value is used as the index into the id list.
            ClickBuyPackage += (TypeInApp package) =>
            {
                IAPBase.Instance.Buy(ListIdAllInApp[(int)package]);
            };

            // Ids at positions 0, 1 and 2 raise BuyPackage with Ammo, Ammo_FirstAid and
            // Ammo_FirstAid_Armor, then send an analytics message; any other id is ignored.
            IAPBase.Instance.PurchaseEffect += (string productId) =>
            {
                if (productId == ListIdAllInApp[0])
                {
                    BuyPackage(TypeInApp.Ammo);

                    UserAnalytics.PushMessageSent("Игрок преобрел внутриигровую покупку: st_guam_Package");
                }
                else if (productId == ListIdAllInApp[1])
                {
                    BuyPackage(TypeInApp.Ammo_FirstAid);

                    UserAnalytics.PushMessageSent("Игрок преобрел внутриигровую покупку: st_guamme_Package");
                }
                else if (productId == ListIdAllInApp[2])
                {
                    BuyPackage(TypeInApp.Ammo_FirstAid_Armor);

                    UserAnalytics.PushMessageSent("Игрок преобрел внутриигровую покупку: st_guammear_Package");
                }
            };

            InitBaseInApp = true;
        }
    }
}
