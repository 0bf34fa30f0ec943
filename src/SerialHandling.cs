/*
 * Turns method calls into event notifications: each Push/Pop method packs this instance's id,
 * name, a verb and a payload into RobotEventArgs and raises PresWithEvents synchronously, then
 * returns whatever a handler left in the public MepString, MepLong or MepLogic field. Results
 * therefore depend on a subscribed handler writing the matching field before the event returns;
 * with no subscriber, the method returns the field's previous value.
 */
using System;
using System.Windows.Forms;


namespace SerialHandling
{
    public class Transport
    {
        public class RobotEventArgs : EventArgs
        {
            public int mepfrm { set; get; }
            public string mepname { set; get; }
            public string mepverb { set; get; }
            public string prefixed { set; get; }
        }


        /// <summary>
        /// Result slots written by handlers during the event; nothing clears them between calls, so
        /// a stale value is returned if a handler skips writing.
        /// </summary>
        public long MepLong;
        public bool MepLogic;
        public string MepString;
        /// <summary>
        /// Holds the last args raised by the Push/Pop methods; Thrower uses a local instead.
        /// </summary>
        RobotEventArgs pwe;
        int MepId;
        string MepStr;

        public Transport(int mepid, string mepstr) { MepId = mepid; MepStr = mepstr; }

        public event EventHandler PresWithEvents;

        /// <summary>
        /// Raises the event with any verb the caller chooses and returns nothing, so the caller
        /// reads the result fields directly afterwards.
        /// </summary>
        public void Thrower(string verb, string payload)
        {
            RobotEventArgs args = new RobotEventArgs();
            args.mepfrm = MepId;
            args.mepname = MepStr;
            args.mepverb = verb;
            args.prefixed = payload;
            OnPresWithEvents(args);
        }

        protected virtual void OnPresWithEvents(RobotEventArgs e)
        {
            // The null-conditional invoke makes raising with no subscriber a no-op.
            PresWithEvents?.Invoke(this, e);

        }
        public string Push(string pshr)
        {
            pwe = new RobotEventArgs();
            pwe.mepfrm = MepId;
            pwe.mepname = MepStr;
            pwe.mepverb = "Push";
            pwe.prefixed = pshr;
            OnPresWithEvents(pwe);
            return MepString;
        }

        public string PushLogical(bool pshr)
        {
            pwe = new RobotEventArgs();
            pwe.mepfrm = MepId;
            pwe.mepname = MepStr;
            pwe.mepverb = "PushLogical";
            // bool.ToString sends "True" or "False" as the payload.
            pwe.prefixed = pshr.ToString();
            OnPresWithEvents(pwe);
            return MepString;
        }

        public string PopString()
        {
            pwe = new RobotEventArgs();
            pwe.mepfrm = MepId;
            pwe.mepname = MepStr;
            pwe.mepverb = "PopStr";
            pwe.prefixed = "";
            OnPresWithEvents(pwe);
            return MepString;
        }
        /// <summary>
        /// Sends the same "PopLong" verb as PopLong; the unchecked cast keeps the low 32 bits, so
        /// 4294967297 becomes 1.
        /// </summary>
        public int PopInt()
        {
            pwe = new RobotEventArgs();
            pwe.mepfrm = MepId;
            pwe.mepname = MepStr;
            pwe.mepverb = "PopLong";
            pwe.prefixed = "";
            OnPresWithEvents(pwe);
            return (int)MepLong;
        }

        public bool PopLogic()
        {
            pwe = new RobotEventArgs();
            pwe.mepfrm = MepId;
            pwe.mepname = MepStr;
            pwe.mepverb = "PopLogic";
            pwe.prefixed = "";
            OnPresWithEvents(pwe);
            return MepLogic;
        }


        public long PopLong()
        {
            pwe = new RobotEventArgs();
            pwe.mepfrm = MepId;
            pwe.mepname = MepStr;
            pwe.mepverb = "PopLong";
            pwe.prefixed = "";
            OnPresWithEvents(pwe);
            return MepLong;
        }

    }
}
