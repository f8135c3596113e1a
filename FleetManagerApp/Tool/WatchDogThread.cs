/*
 * Polls the two tachograph card slots every three seconds by queueing read commands through
 * QueueManager. The loop itself only queues; OnSlotRead handles each reply when it is delivered.
 * From each reply it updates that slot's remembered card type, records whether slot 1 holds a
 * workshop card, and reports whether either slot holds any card.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Interfaces;

namespace FleetManagerApp.Tool
{
    /// <summary>
    /// While running, reads the DTCO's two card slots every few seconds, stores whether slot 1
    /// holds a workshop card and reports through DeviceTool whether a card is inserted.
    /// </summary>
    public class WatchDogThread : BackgroundThread, IWatchDogThread
    {
        #region Variables

        private const int INTERVAL_MS = 3000;

        private static readonly WatchDogThread _instance = new WatchDogThread();

        /// <summary>
        /// Both slots start as empty and keep their last good reading; a failed read leaves them
        /// unchanged, so one missed reply does not flip the reported state.
        /// </summary>
        private TachographCardEnum _slot1 = TachographCardEnum.CardNotPresent;
        private TachographCardEnum _slot2 = TachographCardEnum.CardNotPresent;

        public static WatchDogThread Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion

        #region Methods

        protected override async Task Work(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                object sessionToken = AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN);
                // Reads are queued only once a byte session token is stored; without one the loop
                // just waits for the next round.
                if (sessionToken is byte)
                {
                    QueueManager.Instance.Add(new SmartLinkCmdTachCardSlot1((byte)sessionToken), res => OnSlotRead(res, 1), true);
                    QueueManager.Instance.Add(new SmartLinkCmdTachCardSlot2((byte)sessionToken), res => OnSlotRead(res, 2), true);
                }
                try
                {
                    // Stop cancels the token, which ends this delay at once instead of after up to
                    // three seconds.
                    await Task.Delay(INTERVAL_MS, token);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        private void OnSlotRead(SmartLinkOperationResult operationResult, int slot)
        {
            if (operationResult == null || !operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                return;
            }
            var card = operationResult.Cmd.ParseCommandResponse(operationResult) as TachographCardDataType;
            if (card == null)
            {
                return;
            }
            if (slot == 1)
            {
                _slot1 = card.CardType;
                // Stored as a bool on every successful slot 1 read, so removing the card sets it
                // back to false.
                AppDataStorage.Set(SmartLinkConstants.IS_WORKSHOP_CARD, _slot1 == TachographCardEnum.WorkshopCard);
            }
            else
            {
                _slot2 = card.CardType;
            }
            // Reported after each successful read of either slot, from both remembered values:
            // slot 1 empty and slot 2 holding any card still gives true.
            DeviceTool.Instance.InsertCard(_slot1 != TachographCardEnum.CardNotPresent || _slot2 != TachographCardEnum.CardNotPresent);
        }

        #endregion
    }
}
