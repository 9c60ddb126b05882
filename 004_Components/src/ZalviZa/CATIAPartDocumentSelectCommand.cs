using Components.ViewModel.Commands;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using ZalviZa.KISSModels.Messages;
using INFITF;
using MECMOD;
using System;
using System.IO;

namespace ZalviZa
{
    /// <summary>
    /// Command enabled only while a part document has been imported through the messenger.
    /// </summary>
    class CATIAPartDocumentSelectCommand : RelayInfoCommand
    {
        public CATIAPartDocumentSelectCommand()
            : base(execute, canExecute)
        {
        }

        /// <summary>
        /// The messenger reply is the only state checked; a null reply disables the command with
        /// the given reason.
        /// </summary>
        private static CanExecuteParameter canExecute()
        {
            return new CanExecuteParameter(Messenger.Default.Send(new GetPartDocumentMessage()) != null,
                "No PartDocument imported."); 
        }

        private static void execute()
        {
            Messenger.Default.Send(new LogOutputMessage("Setting VBA Control Tool File! This will take a while..."));

            // The document is fetched again here because it may have been cleared after CanExecute
            // ran.
            PartDocument c = Messenger.Default.Send(new GetPartDocumentMessage());
            Selection s = Messenger.Default.Send(new GetSelectionMessage());
            if (c == null)
            {
                Messenger.Default.Send(new LogOutputMessage("No PartDocument set."));
                return;
            }

            // Forces release of COM wrappers for the CAD objects fetched above, so the CAD
            // application is not held by stale references.
            GC.Collect();
            GC.WaitForPendingFinalizers();

        }
    }
}
