/*
 * Drives the PID screen logic from the console: it loads the screen file, declares the PID1 member
 * tags and the iStep1 tag in the runtime tag table, binds them to the screen, and starts it. Each
 * line read from standard input is typed into TextBox5 and Button2 is released. The screen's
 * OnWhile is then called once per scan until the logic puts iStep back to 0. After startup and
 * after each step, every display expression is printed through reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Graphics;
using Graphics.Objects.ScriptObjects;
using Kernel.Tag;
using Logic;
using SmartView.CustomLogic;
using Tag;

namespace Example
{
    /// <summary>
    /// Does the HMI runtime's part for the PID screen on the runtime's stand-in: opens the screen, binds its
    /// tags, and runs a step test for each step typed on standard input
    /// </summary>
    public static class Program
    {
        private const int ScanPeriod = 50;
        private const int MaxScans = 300;

        public static int Main(string[] args)
        {
            // The screen file is resolved against the application's base directory, so the working
            // directory does not matter.
            GDocumentWrapper document = new GDocumentWrapper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScrPIDTpl01.xml"));

            // These defaults give a pv span of 200 (0 to 200), with sp at mid-span and the output
            // held to 0..100.
            Dictionary<string, double> members = new Dictionary<string, double>
            {
                { "kp", 1 }, { "ki", 0.1 }, { "kd", 0 }, { "pv", 0 }, { "sp", 100 }, { "lastPV", 0 }, { "errSum", 0 },
                { "pvMax", 200 }, { "pvMin", 0 }, { "outMax", 100 }, { "outMin", 0 }, { "OV", 0 }
            };
            foreach (string arg in args)
            {
                string[] pair = arg.Split('=');
                // Each argument must read name=value, such as kp=2.5. A later argument for the
                // same name wins, and the invariant culture makes '.' the decimal mark on any
                // locale.
                members[pair[0]] = double.Parse(pair[1], CultureInfo.InvariantCulture);
            }
            // The parent tag holds null; each member is its own table entry under
            // "Local/PID1.<name>", which GetMember finds by appending the member name.
            ScriptTagWrapper pid = ScriptTagWrapper.Declare("Local/PID1", null);
            foreach (KeyValuePair<string, double> member in members)
            {
                ScriptTagWrapper.Declare("Local/PID1." + member.Key, member.Value);
            }
            ScriptTagWrapper.Declare("Local/PID1.lastUpdate", DateTime.Now);
            // Declared as short because the scan loop compares the value with (short)0.
            ScriptTagWrapper step = ScriptTagWrapper.Declare("Local/iStep1", (short)0);

            ScrPIDTpl01 screen = new ScrPIDTpl01();
            IDocumentLogic logic = screen;
            // Registered before binding, so the two setScreenTag calls below each print a line.
            logic.RegisterOnScreenTagChanged(name => Console.WriteLine("screen tag " + name + " -> " + logic.getScreenTag(name)._Name));
            // The document is set before Startup and the button press, which reach TextBox5
            // through it.
            logic.Document = document;
            logic.setScreenTag("PID", pid);
            logic.setScreenTag("iStep", step);
            logic.Startup(null);
            PrintDisplay(screen);

            string line;
            // Runs one step test per input line until end of input, then returns 0.
            while ((line = Console.ReadLine()) != null)
            {
                ((ITextBox)document.getScriptGraphicObjectByName("TextBox5")).Text = line;
                screen.Button2_MouseUp(null);
                // Runs at most 300 scans of 50 ms each, so a step that never finishes stops after
                // about 15 seconds.
                for (int scan = 1; scan <= MaxScans; scan++)
                {
                    Thread.Sleep(ScanPeriod);
                    logic.OnWhile(null);
                    Console.WriteLine("scan {0}: iStep {1} pv {2:0.###} OV {3:0.###}", scan, step.Value, logic.getScreenTagValue("#PID.pv"), logic.getScreenTagValue("#PID.OV"));
                    // The step counts as done once the screen logic writes 0 back to iStep.
                    if (step.Value == (short)0)
                    {
                        break;
                    }
                }
                PrintDisplay(screen);
            }
            return 0;
        }

        /// <summary>
        /// Prints each display expression's value, labelled with the tag that its GetScreenTags gives
        /// </summary>
        private static void PrintDisplay(ScrPIDTpl01 screen)
        {
            // Each Func____<id> method is paired with GetScreenTags<id> by cutting the prefix from
            // its name.
            foreach (MethodInfo func in typeof(ScrPIDTpl01).GetMethods().Where(method => method.Name.StartsWith("Func____")))
            {
                ITagProperty[] tags = (ITagProperty[])typeof(ScrPIDTpl01).GetMethod("GetScreenTags" + func.Name.Substring("Func____".Length)).Invoke(screen, null);
                // The expression is given the tag array that its paired method returned, and is
                // labelled with the first tag's runtime name.
                Console.WriteLine(tags[0].Name + " = " + func.Invoke(screen, new object[] { tags }));
            }
        }
    }
}
