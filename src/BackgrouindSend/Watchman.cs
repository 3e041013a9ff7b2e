/*
 * Starts a thread-pool Timer for a WatchManRow that constructs an AutomaticSend for that row right
 * away and then repeatedly; areList pairs reset events with strings.
 */
using DiadocSender.FileProccecing;
using DiadocSender.Special;
using System;
using System.Collections.Generic;
using System.Threading;

namespace DiadocSender.BackgrouindSend
{
    public class Watchman
    {
        public Dictionary<AutoResetEvent, String> areList;

        public Watchman()
        {
            areList = new Dictionary<AutoResetEvent, String>();
        }

        public static Timer InitTimer(WatchManRow item)
        {
            // Keep the returned Timer referenced and dispose it to stop the sends, because an
            // unreferenced timer can be garbage-collected.
            return new Timer(SendFiles, item, 0, 15000);//Every 15 seconds
        }


        private static void SendFiles(object state)
        {
            new AutomaticSend(state as WatchManRow);
        }
    }
}
