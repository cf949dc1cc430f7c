// Stand-in for the in-app billing plugin: no store can be reached here, so every purchase
// answers unpaid. Only a test's own call to LetPurchasesSucceed makes a purchase succeed, which
// then raises PurchaseSucceededEvent with the product id.
using System;
using UnityEngine;

namespace Stores
{
    public static class Billing
    {
        static string[] products;
        static bool succeedForTest;

        public static event Action<string> PurchaseSucceededEvent;

        internal static void Reset()
        {
            products = null;
            succeedForTest = false;
            PurchaseSucceededEvent = null;
        }

        public static void Init(string publicKey, string[] productIds) { products = productIds; }

        /// <summary>For tests only: lets the following purchases succeed.</summary>
        public static void LetPurchasesSucceed() { succeedForTest = true; }

        public static void Purchase(int index)
        {
            if (products == null || index < 0 || index >= products.Length)
            {
                Debug.Log("billing: no such product " + index);
                return;
            }
            if (!succeedForTest)
            {
                Debug.Log("billing: " + products[index] + " unpaid");
                return;
            }
            if (PurchaseSucceededEvent != null) PurchaseSucceededEvent(products[index]);
        }
    }
}
