// Stand-in for the Google Play Games plugin's PlayGamesHelperObject (outside library that can't be had here); callers are already on the game thread.
using System;
using UnityEngine;

namespace GooglePlayGames.OurUtils
{
    public class PlayGamesHelperObject : MonoBehaviour
    {
        public static void RunOnGameThread(Action action)
        {
            action();
        }
    }
}
