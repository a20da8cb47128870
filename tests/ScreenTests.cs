/*
 * Tests the PID screen against its screen file, binding PID to Local/PID1 and iStep to
 * Local/iStep1. They cover the step entry button, screen tag binding and its events, expression
 * reads, the display expressions, startup and scanning. The tag table is static and shared, so the
 * constructor declares every member again before each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Graphics;
using Graphics.Objects.ScriptObjects;
using Kernel.Logic;
using Kernel.Tag;
using SmartView.CustomLogic;
using Tag;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The screen opened from its screen file on the runtime's stand-in, with the runtime tags PID1 and iStep1
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own document, screen
        /// and wrappers.
        /// </summary>
        private readonly GDocumentWrapper m_Document = new GDocumentWrapper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScrPIDTpl01.xml"));
        private readonly ScrPIDTpl01 m_Screen = new ScrPIDTpl01();
        private readonly ScriptTagWrapper m_PID = ScriptTagWrapper.Declare("Local/PID1", null);
        private readonly ScriptTagWrapper m_Step = ScriptTagWrapper.Declare("Local/iStep1", (short)0);

        public ScreenTests()
        {
            string[] names = { "kp", "ki", "kd", "pv", "sp", "lastPV", "errSum", "pvMax", "pvMin", "outMax", "outMin", "OV" };
            // pvMin 0.5 and outMin -50 move the ranges off zero, and OV starts as NaN.
            double[] values = { 1.5, 0.1, 0.2, 0, 100, 0, 0, 200, 0.5, 150, -50, double.NaN };
            for (int i = 0; i < names.Length; i++)
            {
                ScriptTagWrapper.Declare("Local/PID1." + names[i], values[i]);
            }
            // Setting lastUpdate one second back gives the first scan a positive time step.
            ScriptTagWrapper.Declare("Local/PID1.lastUpdate", DateTime.Now.AddSeconds(-1));
            // Only the document is set here, so tests that need the tags bound must call Bind
            // first.
            m_Screen.Document = m_Document;
        }

        private void Bind()
        {
            m_Screen.setScreenTag("PID", m_PID);
            m_Screen.setScreenTag("iStep", m_Step);
        }

        private double Member(string member)
        {
            return (double)m_PID.GetMember(member).Value;
        }

        [Fact]
        public void StepEntrySetsIStep()
        {
            Bind();
            ITextBox entry = (ITextBox)m_Document.getScriptGraphicObjectByName("TextBox5");
            // Expects the text "3" to become the short 3.
            entry.Text = "3";
            m_Screen.Button2_MouseUp(null);
            Assert.Equal<object>((short)3, m_Step.Value);

            // Empty text leaves iStep at its last value.
            entry.Text = "";
            m_Screen.Button2_MouseUp(null);
            Assert.Equal<object>((short)3, m_Step.Value);
        }

        [Fact]
        public void BindingRaisesChangingBeforeAndChangedAfter()
        {
            List<string> seen = new List<string>();
            ScreenTagChangingHandler changing = name => seen.Add("changing " + name + " " + m_Screen.getScreenTag(name)._Name);
            ScreenTagChangedHandler changed = name => seen.Add("changed " + name + " " + m_Screen.getScreenTag(name)._Name);
            m_Screen.RegisterOnScreenTagChanging(changing);
            // Registered twice, yet the expected list shows one changing event; the test relies on
            // duplicates being ignored.
            m_Screen.RegisterOnScreenTagChanging(changing);
            m_Screen.RegisterOnScreenTagChanged(changed);

            // Screen tag names match without regard to case, so "pid" binds PID; the changing
            // handler sees the old binding "None".
            m_Screen.setScreenTag("pid", m_PID);
            // A new wrapper with the same full name is expected to raise nothing and to keep the
            // first wrapper bound.
            m_Screen.setScreenTag("PID", ScriptTagWrapper.Declare("Local/PID1", null));
            // An unknown screen tag is expected to be ignored.
            m_Screen.setScreenTag("Other", m_Step);
            m_Screen.UnregisterOnScreenTagChanged(changed);
            // The changed handler is removed, so only the changing event is expected here.
            m_Screen.setScreenTag("ISTEP", m_Step);

            Assert.Equal(new[] { "changing PID None", "changed PID Local/PID1", "changing iStep None" }, seen);
            Assert.Same(m_PID, m_Screen.getScreenTag("PID"));
            Assert.Same(m_Step, m_Screen.getScreenTag("istep"));
            Assert.Null(m_Screen.getScreenTag("Other"));
        }

        [Fact]
        public void ScreenTagValueReadsTheBoundTag()
        {
            // Expects null while the tag is unbound.
            Assert.Null(m_Screen.getScreenTagValue("#PID.kp"));
            Bind();
            m_PID.GetMember(".kp").Value = 2.5;
            Assert.Equal<object>(2.5, m_Screen.getScreenTagValue("#PID.kp"));
            // "#iStep" without a member reads the bound tag itself.
            Assert.Equal<object>((short)0, m_Screen.getScreenTagValue("#iStep"));
            Assert.Null(m_Screen.getScreenTagValue("#Other.kp"));
        }

        [Fact]
        public void DisplayExpressionsGiveTheirMembers()
        {
            Assert.All(m_Screen.GetScreenTags0c885e3d_cda1_4002_9e9b_41b5ca7aae2c(), Assert.Null);
            // Before binding, this expression is expected to throw KeyNotFoundException while the
            // other gives nulls.
            Assert.Throws<KeyNotFoundException>(() => m_Screen.GetScreenTagsf321098c_325c_48fb_a3ec_2ad72f345213());
            Bind();
            Assert.Equal(
                new[] { "PID1.kp", "PID1.ki", "PID1.kd", "iStep1", "PID1.pv", "PID1.sp", "PID1.lastUpdate", "PID1.lastPV", "PID1.errSum", "PID1.pvMax", "PID1.pvMin", "PID1.outMax", "PID1.outMin", "PID1.OV" },
                m_Screen.GetScreenTags0c885e3d_cda1_4002_9e9b_41b5ca7aae2c().Select(tag => tag.Name));

            // Each Func____ and the GetScreenTags of the same id, paired as the runtime pairs them
            MethodInfo[] funcs = typeof(ScrPIDTpl01).GetMethods().Where(method => method.Name.StartsWith("Func____")).ToArray();
            Assert.Equal(8, funcs.Length);
            foreach (MethodInfo func in funcs)
            {
                ITagProperty[] tags = (ITagProperty[])typeof(ScrPIDTpl01).GetMethod("GetScreenTags" + func.Name.Substring(8)).Invoke(m_Screen, null);
                // The runtime name "PID1.kp" minus its first four characters gives ".kp", the
                // member to compare against.
                Assert.Equal(m_PID.GetMember(tags.Single().Name.Substring(4)).Value, func.Invoke(m_Screen, new object[] { tags }));
            }
        }

        [Fact]
        public void StartupRequestsStartup()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                m_Screen.Startup(null);
            }
            finally
            {
                // The console is restored in finally, so later tests print normally even if
                // Startup throws.
                Console.SetOut(console);
            }
            Assert.Equal("service client: Startup", output.ToString().Trim());
        }

        [Fact]
        public void ScanMovesPvAndWritesOV()
        {
            Bind();
            m_Step.Value = (short)1;
            DateTime before = m_PID.GetMember(".lastUpdate").Value;
            m_Screen.OnWhile(null);
            // After one scan, pv and lastPV are expected to hold the same value and lastUpdate to
            // move forward.
            Assert.Equal(22.0, Member(".pv"));
            Assert.Equal<object>((short)1, m_Step.Value);
            Assert.Equal(22.0, Member(".lastPV"));
            Assert.True(m_PID.GetMember(".lastUpdate").Value > before);
            Assert.InRange(Member(".OV"), -50.0, 150.0);

            int scans = 1;
            // Scans until the logic ends the step, with the same 300-scan cap used by the example
            // program.
            while (m_Step.Value != (short)0 && scans < 300)
            {
                m_Screen.OnWhile(null);
                scans++;
            }
            Assert.InRange(scans, 50, 150);
            Assert.Equal(100.0, Member(".pv"));

            // Expects a NaN OV to leave pv alone and to be brought back within outMin..outMax.
            m_PID.GetMember(".OV").Value = double.NaN;
            m_Screen.OnWhile(null);
            Assert.Equal(100.0, Member(".pv"));
            Assert.InRange(Member(".OV"), -50.0, 150.0);
        }
    }
}
