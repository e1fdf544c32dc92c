// Stand-in for the Fabric Answers Unity SDK (Fabric.Answers.Answers), written from the calls in
// src/FabricAnswersManager.cs. Each event only logs a line.
using System.Collections.Generic;
using UnityEngine;

namespace Fabric.Answers
{
    /// <summary>
    /// Each call only writes a line to the Unity log; the Fabric Answers SDK sends the event to its
    /// analytics service.
    /// </summary>
    public static class Answers
    {
        public static void LogPurchase(decimal? price, string currency, bool? success, string itemName,
            string itemType, string itemId, Dictionary<string, object> customAttributes)
        {
            Debug.Log("[Answers] purchase " + itemName + " " + price + " " + currency + " success=" + success);
        }

        public static void LogSignUp(string method, bool? success, Dictionary<string, object> customAttributes)
        {
            Debug.Log("[Answers] sign-up " + method + " success=" + success);
        }

        public static void LogLogin(string method, bool? success, Dictionary<string, object> customAttributes)
        {
            Debug.Log("[Answers] login " + method + " success=" + success);
        }

        public static void LogCustom(string eventName, Dictionary<string, object> customAttributes)
        {
            Debug.Log("[Answers] " + eventName);
        }
    }
}
