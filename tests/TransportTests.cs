/*
 * Checks that a Transport raises PresWithEvents with its id, name, verb and payload, and returns
 * what the handler wrote into the sender during that event. Host wires a handler that records the
 * args in got and runs the given answer. Received asserts on the last recorded args, so it must
 * follow the call it checks.
 */
using System;
using Xunit;

namespace SerialHandling
{
    public class TransportTests
    {
        Transport.RobotEventArgs got;

        Transport Host(Action<Transport> answer)
        {
            Transport t = new Transport(7, "arm");
            t.PresWithEvents += (s, e) => { got = (Transport.RobotEventArgs)e; answer((Transport)s); };
            return t;
        }

        void Received(string verb, string prefixed)
        {
            Assert.Equal(7, got.mepfrm);
            Assert.Equal("arm", got.mepname);
            Assert.Equal(verb, got.mepverb);
            Assert.Equal(prefixed, got.prefixed);
        }

        [Fact]
        public void ThrowerSendsVerbAndPayload()
        {
            Host(t => { }).Thrower("Move", "x=10");
            Received("Move", "x=10");
            // A transport with no subscriber is expected to return null from Push.
            Assert.Null(new Transport(7, "arm").Push("x"));
        }

        [Fact]
        public void PushesReturnTheAnswerSetDuringTheEvent()
        {
            Transport t = Host(s => s.MepString = "ok " + got.prefixed);
            Assert.Equal("ok hello", t.Push("hello"));
            Received("Push", "hello");
            Assert.Equal("ok True", t.PushLogical(true));
            Received("PushLogical", "True");
        }

        [Fact]
        public void PopsReturnTheAnswerSetDuringTheEvent()
        {
            Transport t = Host(s => { s.MepString = "text"; s.MepLong = 42; s.MepLogic = true; });
            Assert.Equal("text", t.PopString());
            Received("PopStr", "");
            Assert.Equal(42, t.PopLong());
            Received("PopLong", "");
            // PopInt is expected to raise the same PopLong verb and return the MepLong answer.
            Assert.Equal(42, t.PopInt());
            Received("PopLong", "");
            Assert.True(t.PopLogic());
            Received("PopLogic", "");
        }
    }
}
