/*
 * Answers a Transport's requests as a stack of strings. Main subscribes Answer to PresWithEvents,
 * and each Push or Pop call raises the event; Answer reads the verb and payload and writes its
 * reply into the sender's Mep properties.
 */
using System;
using System.Collections.Generic;
using SerialHandling;

namespace Example
{
    class Program
    {
        static Stack<string> stack = new Stack<string>();

        static void Answer(object sender, EventArgs args)
        {
            Transport t = (Transport)sender;
            Transport.RobotEventArgs e = (Transport.RobotEventArgs)args;
            switch (e.mepverb)
            {
                case "Push":
                // Both push verbs store the payload text and reply with the new depth: after
                // "hello" and "True" the reply is "2".
                case "PushLogical": stack.Push(e.prefixed); t.MepString = stack.Count.ToString(); break;
                case "PopStr": t.MepString = stack.Pop(); break;
                case "PopLong": t.MepLong = long.Parse(stack.Pop()); break;
                case "PopLogic": t.MepLogic = bool.Parse(stack.Pop()); break;
                default: Console.WriteLine(e.mepname + " " + e.mepverb + ": " + e.prefixed); break;
            }
        }

        static void Main()
        {
            Transport t = new Transport(1, "robot");
            t.PresWithEvents += Answer;
            Console.WriteLine("Push: " + t.Push("hello"));
            Console.WriteLine("PushLogical: " + t.PushLogical(true));
            // This is pushed last so PopLong parses "42", then PopLogic parses "True".
            Console.WriteLine("Push: " + t.Push("42"));
            Console.WriteLine("PopLong: " + t.PopLong());
            Console.WriteLine("PopLogic: " + t.PopLogic());
            Console.WriteLine("PopString: " + t.PopString());
            t.Thrower("Move", "x=10");
        }
    }
}
