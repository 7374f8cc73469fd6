// Stand-in for Prime31's Google Cloud Messaging plugin (outside library that can't be had here); there is no push service here, so a registration fails.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GoogleCloudMessaging
    {
        public static void cancelAll()
        {
        }

        public static void register(string gcmSenderId)
        {
            if (GoogleCloudMessagingManager.registrationFailedEvent != null)
            {
                GoogleCloudMessagingManager.registrationFailedEvent("SERVICE_NOT_AVAILABLE");
            }
        }

        public static void checkForNotifications()
        {
        }
    }

    public class GoogleCloudMessagingManager : MonoBehaviour
    {
        public static Action<string> registrationSucceededEvent;
        public static Action<string> registrationFailedEvent;
        public static Action<Dictionary<string, object>> notificationReceivedEvent;
    }
}
