/*
 * Binds the graphic objects of one screen, holds two rebindable screen tags (a PID structure and a
 * step counter), and runs a simulated process plus a PID step on every scan. Assigning Document
 * must happen first, because it fills the control fields and the shared window reference that the
 * helpers below use. setScreenTag then binds the tags: each rebind raises ScreenTagChanging, swaps
 * the wrapper, and raises ScreenTagChanged. On each cycle, OnWhile moves pv through a damped
 * oscillation around sp when a step is active, then passes the PID members to PIDFunc.Compute and
 * writes the results back. The paired Func____/GetTags/GetScreenTags methods return a single
 * member value and the tag properties that value is subscribed from.
 */
using System;
using System.Linq;
using Graphics;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;
using Logic;
using Tag;
using System.Windows.Controls;
using SmartView.CustomLogic;
using SmartView.CustomLogic.UserFunction;
using Logic.UserLogic;
using Kernel.Logic;
using Kernel.Tag;
using System.Windows;
using Kernel.AppClient;

namespace SmartView.CustomLogic
{
    public class ScrPIDTpl01 : IDocumentLogic
    {
        /// <summary>
        /// Static, so one window reference is shared by every instance of this class; each Document
        /// assignment replaces it for all of them, and the window helpers below throw
        /// NullReferenceException until it has been set once.
        /// </summary>
        private static IGWindow m_oWindow;
        private ITextBox m_TextBox1;
        private ILabel m_Label1;
        private ITextBox m_TextBox2;
        private ITextBox m_TextBox3;
        private ITextBox m_TextBox4;
        private ILabel m_Label2;
        private ILabel m_Label3;
        private ILabel m_Label4;
        private IButton m_Button2;
        private ITextBox m_TextBox5;
        private ILabel m_Label5;
        private IGTrend m_Trend1;
        private ITextBox m_TextBox6;
        private ILabel m_Label6;
        private ITextBox m_TextBox7;
        private ILabel m_Label7;
        private ITextBox m_TextBox8;
        private ILabel m_Label8;
        private ITextBox m_TextBox9;
        private ILabel m_Label9;

        public IGDocumentWrapper Document
        {
            set
            {
                // Each lookup below is an explicit cast, so an object under that name with a
                // different type throws InvalidCastException and stops the remaining assignments.
                m_oWindow = value.getWindow();
                m_TextBox1 = (ITextBox)value.getScriptGraphicObjectByName("TextBox1");
                m_Label1 = (ILabel)value.getScriptGraphicObjectByName("Label1");
                m_TextBox2 = (ITextBox)value.getScriptGraphicObjectByName("TextBox2");
                m_TextBox3 = (ITextBox)value.getScriptGraphicObjectByName("TextBox3");
                m_TextBox4 = (ITextBox)value.getScriptGraphicObjectByName("TextBox4");
                m_Label2 = (ILabel)value.getScriptGraphicObjectByName("Label2");
                m_Label3 = (ILabel)value.getScriptGraphicObjectByName("Label3");
                m_Label4 = (ILabel)value.getScriptGraphicObjectByName("Label4");
                m_Button2 = (IButton)value.getScriptGraphicObjectByName("Button2");
                m_TextBox5 = (ITextBox)value.getScriptGraphicObjectByName("TextBox5");
                m_Label5 = (ILabel)value.getScriptGraphicObjectByName("Label5");
                m_Trend1 = (IGTrend)value.getScriptGraphicObjectByName("Trend1");
                m_TextBox6 = (ITextBox)value.getScriptGraphicObjectByName("TextBox6");
                m_Label6 = (ILabel)value.getScriptGraphicObjectByName("Label6");
                m_TextBox7 = (ITextBox)value.getScriptGraphicObjectByName("TextBox7");
                m_Label7 = (ILabel)value.getScriptGraphicObjectByName("Label7");
                m_TextBox8 = (ITextBox)value.getScriptGraphicObjectByName("TextBox8");
                m_Label8 = (ILabel)value.getScriptGraphicObjectByName("Label8");
                m_TextBox9 = (ITextBox)value.getScriptGraphicObjectByName("TextBox9");
                m_Label9 = (ILabel)value.getScriptGraphicObjectByName("Label9");
            }
        }             

        #region Window

        /// <summary>
        /// 窗口对象
        /// </summary>
        private static IGWindow Window
        {
            get { return ScrPIDTpl01.m_oWindow; }
        }

        /// <summary>
        /// 窗口宽度
        /// </summary>
        private static double Width
        {
            get { return m_oWindow.Width; }
            set { m_oWindow.Width = value; }
        }

        /// <summary>
        /// 窗口高度
        /// </summary>
        private static double Height
        {
            get { return m_oWindow.Height; }
            set { m_oWindow.Height = value; }
        }

        /// <summary>
        /// 窗口左边位置
        /// </summary>
        private static double Left
        {
            get { return m_oWindow.Left; }
            set { m_oWindow.Left = value; }
        }

        /// <summary>
        /// 窗口顶部
        /// </summary>
        private static double Top
        {
            get { return m_oWindow.Top; }
            set { m_oWindow.Top = value; }
        }

        /// <summary>
        /// 窗口标题
        /// </summary>
        private static string Title
        {
            get { return m_oWindow.Title; }
            set { m_oWindow.Title = value; }
        }

        /// <summary>
        /// 窗口最大化
        /// </summary>
        private static void Maximize()
        {
            m_oWindow.Maximize();
        }

        /// <summary>
        /// 窗口最小化
        /// </summary>
        private static void Minimize()
        {
            m_oWindow.Minimize();
        }

        /// <summary>
        /// 重置窗口
        /// </summary>
        private static void Restore()
        {
            m_oWindow.Restore();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private static void Close()
        {
            m_oWindow.Close();
        }

        /// <summary>
        /// 打印当前窗口
        /// </summary>
        /// <param name="title">打印标题</param>
        private static void Print(string title)
        {
            m_oWindow.Print(title);
        }

        #endregion

        #region Control

        /// <summary>
        /// TextBox
        /// </summary>
        private ITextBox TextBox1
        {
            get { return m_TextBox1; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private ILabel Label1
        {
            get { return m_Label1; }
        }

        /// <summary>
        /// TextBox
        /// </summary>
        private ITextBox TextBox2
        {
            get { return m_TextBox2; }
        }

        /// <summary>
        /// TextBox
        /// </summary>
        private ITextBox TextBox3
        {
            get { return m_TextBox3; }
        }

        /// <summary>
        /// TextBox
        /// </summary>
        private ITextBox TextBox4
        {
            get { return m_TextBox4; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private ILabel Label2
        {
            get { return m_Label2; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private ILabel Label3
        {
            get { return m_Label3; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private ILabel Label4
        {
            get { return m_Label4; }
        }

        /// <summary>
        /// Button
        /// </summary>
        private IButton Button2
        {
            get { return m_Button2; }
        }

        /// <summary>
        /// TextBox
        /// </summary>
        private ITextBox TextBox5
        {
            get { return m_TextBox5; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private ILabel Label5
        {
            get { return m_Label5; }
        }

        /// <summary>
        /// Trend
        /// </summary>
        private IGTrend Trend1
        {
            get { return m_Trend1; }
        }

        /// <summary>
        /// TextBox
        /// </summary>
        private ITextBox TextBox6
        {
            get { return m_TextBox6; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private ILabel Label6
        {
            get { return m_Label6; }
        }

        /// <summary>
        /// TextBox
        /// </summary>
        private ITextBox TextBox7
        {
            get { return m_TextBox7; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private ILabel Label7
        {
            get { return m_Label7; }
        }

        /// <summary>
        /// TextBox
        /// </summary>
        private ITextBox TextBox8
        {
            get { return m_TextBox8; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private ILabel Label8
        {
            get { return m_Label8; }
        }

        /// <summary>
        /// TextBox
        /// </summary>
        private ITextBox TextBox9
        {
            get { return m_TextBox9; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private ILabel Label9
        {
            get { return m_Label9; }
        }
        #endregion

        #region ScreenTag
        /// <summary>
        /// PID(None)
        /// </summary>
        private ScriptTagWrapper m_PID = ScriptTagWrapper.Default;
        /// <summary>
        /// Rebinding is keyed on _Name alone: assigning a different wrapper with the same name
        /// keeps the old wrapper and raises no events.
        /// </summary>
        private ScriptTagWrapper PID
        {
            get { return m_PID; }
            set
            {
                if (m_PID._Name != value._Name)
                {
                    // ScreenTagChanging runs while m_PID still holds the old wrapper, and
                    // ScreenTagChanged runs after the swap, so handlers can see the before and
                    // after bindings.
                    OnScreenTagChanging("PID");
                    m_PID = value;
                    OnScreenTagChanged("PID");
                }
            }
        }

        /// <summary>
        /// iStep(None)
        /// </summary>
        private ScriptTagWrapper m_iStep = ScriptTagWrapper.Default;
        private ScriptTagWrapper iStep
        {
            get { return m_iStep; }
            set
            {
                if (m_iStep._Name != value._Name)
                {
                    OnScreenTagChanging("iStep");
                    m_iStep = value;
                    OnScreenTagChanged("iStep");
                }
            }
        }

        /// <summary>
        /// 接收屏幕变量赋值
        /// </summary>
        /// <param name="varName"></param>
        /// <param name="tag"></param>
        public void setScreenTag(string varName, ScriptTagWrapper tag)
        {
            // Matching is case-insensitive through ToUpper, so "pid", "Pid" and "PID" all bind the
            // same tag; any other name is ignored without error, and a null varName throws.
            switch (varName.ToUpper())
            {
                case "PID":
                    this.PID = tag;
                    break;
                case "ISTEP":
                    this.iStep = tag;
                    break;
            }
        }

        /// <summary>
        /// 获取屏幕变量
        /// </summary>
        /// <param name="varName"></param>
        /// <returns></returns>
        public ScriptTagWrapper getScreenTag(string varName)
        {
            switch (varName.ToUpper())
            {
                case "PID":
                    return this.PID;
                case "ISTEP":
                    return this.iStep;
            }
            // Reached for any name other than PID or ISTEP, so callers must handle a null wrapper.
            return null;
        }

        /// <summary>
        ///  获取屏幕变量的值，兼容临时变量
        /// </summary>
        /// <param name="screenTagExpr">可能是多级变量，即包含.</param>
        /// <returns></returns>
        public object getScreenTagValue(string screenTagExpr)
        {
            try
            {
                // A plain name becomes a one-element array, and a dotted expression is split into
                // its root variable and member path.
                string[] varArray = new string[] { screenTagExpr };
                if (screenTagExpr.Contains('.'))
                {
                    varArray = screenTagExpr.Split('.');
                }
                // Example: "#PID.kp" splits into ["#PID","kp"]; the '#' is removed, the root
                // resolves to m_PID, and its _Name, such as "Screen/Loop1", is split on '/' to
                // keep "Loop1".
                string varFullName = this.getScreenTag(varArray[0].Replace("#", ""))._Name;
                string varName = varFullName.Split('/')[1];
                // The member parts are appended back onto the resolved name, so the example above
                // yields "Loop1.kp" for NormalizeRuntimeCall.
                if (varArray.Length > 1)
                {
                    for (int i = 1; i < varArray.Length; i++)
                    {
                        varName += "." + varArray[i];
                    }
                }
                return ScreenTagItem.NormalizeRuntimeCall(varName);
            }
            catch
            {
            }
            // Returned when any step throws, for example an unknown root (getScreenTag gives
            // null), a _Name with no '/' (index 1 out of range), or a null expression.
            return null;
        }
        #endregion

        

        #region ScreenTagHandler

        /// <summary>
        /// ScreenTagChanging事件
        /// </summary>
        public event ScreenTagChangingHandler ScreenTagChanging;

        /// <summary>
        /// 注册OnScreenTagChanging事件
        /// </summary>
        /// <param name="handler">OnScreenTagChanging事件</param>
        public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            // Registering the same method and target twice leaves exactly one entry, because any
            // existing matches are removed before the handler is added again.
            if (ScreenTagChanging == null)
                ScreenTagChanging += handler;
            else
            {
                UnregisterOnScreenTagChanging(handler);
                ScreenTagChanging += handler;
            }

        }

        /// <summary>
        /// 取消注册指定的OnScreenTagChanging处理函数
        /// </summary>
        /// <param name="handler">自定义处理函数</param>
        public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            if (ScreenTagChanging != null)
            {
                // GetInvocationList returns an array snapshot, so removing delegates inside the
                // loop does not disturb the iteration.
                foreach (ScreenTagChangingHandler d in ScreenTagChanging.GetInvocationList())
                {
                    // The match is on method and target, not delegate identity, so a freshly
                    // created delegate for the same instance method still removes the earlier
                    // registration.
                    if (d.Method == handler.Method && d.Target == handler.Target)
                    {
                        ScreenTagChanging -= d;
                    }
                }
            }
        }

        /// <summary>
        /// 触发屏幕变量改变前的事件
        /// </summary>
        /// <param name="screenTag">变量名</param>
        private void OnScreenTagChanging(string screenTag)
        {
            if (ScreenTagChanging != null)
            {
                // Handlers run synchronously inside the PID or iStep setter, before the setter
                // returns.
                this.ScreenTagChanging(screenTag);
            }
        }

        /// <summary>
        /// ScreenTagChanged事件
        /// </summary>
        public event ScreenTagChangedHandler ScreenTagChanged;

        /// <summary>
        /// 注册OnScreenTagChanged事件
        /// </summary>
        /// <param name="handler">OnScreenTagChanged处理函数</param>
        public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            // Same de-duplication as RegisterOnScreenTagChanging: existing entries with this
            // method and target are removed before the handler is added.
            if (ScreenTagChanged == null)
                ScreenTagChanged += handler;
            else
            {
                UnregisterOnScreenTagChanged(handler);
                ScreenTagChanged += handler;
            }

        }

        /// <summary>
        /// 取消注册指定的OnScreenTagChanged处理函数
        /// </summary>
        /// <param name="handler">自定义处理函数</param>
        public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            if (ScreenTagChanged != null)
            {
                foreach (ScreenTagChangedHandler d in ScreenTagChanged.GetInvocationList())
                {
                    if (d.Method == handler.Method && d.Target == handler.Target)
                    {
                        ScreenTagChanged -= d;
                    }
                }
            }
        }

        /// <summary>
        /// 触发屏幕变量改变后的事件
        /// </summary>
        /// <param name="screenTag">变量名</param>
        private void OnScreenTagChanged(string screenTag)
        {
            // Raised only after the new wrapper has been stored, so handlers that read PID or
            // iStep already get the new binding.
            if (ScreenTagChanged != null)
            {
                this.ScreenTagChanged(screenTag);
            }
        }

        #endregion

        #region Logic

        /// <summary>
        /// 图形循环扫描时
        /// </summary>
        /// <param name="sender"></param>
        public void OnWhile(ILogicalUnit sender)
        {

            // The gains are read before the simulation below changes pv, and the casts expect
            // these members to hold double values.
            double kp = (double)PID.GetMember(".kp").Value;
            double ki = (double)PID.GetMember(".ki").Value;
            double kd = (double)PID.GetMember(".kd").Value;

            // The blocks below are separate ifs, not else-ifs, so when a step advances, the next
            // step's block also runs in the same cycle. Each step moves pv one tenth of the way
            // toward a target and advances once pv crosses a threshold beyond sp.
            if (iStep.Value == (short)1)
            {
                // Step 1 aims at 2.2·sp and advances past 1.6·sp. Example: sp=100 and pv=100 gives
                // pv += (220−100)/10 = 12, so pv becomes 112.
                PID.GetMember(".pv").Value += (PID.GetMember(".sp").Value + PID.GetMember(".sp").Value * 1.2 - PID.GetMember(".pv").Value) / 10;

                // With sp=100 the threshold is 160; pv approaches 220 in shrinking steps (112,
                // 122.8, …), so it crosses 160 after several cycles.
                if (PID.GetMember(".pv").Value > PID.GetMember(".sp").Value + PID.GetMember(".sp").Value * 0.6)
                {
                    iStep.Value = (short)2;
                }
            }

            if (iStep.Value == (short)2)
            {
                // Step 2 aims at 0.4·sp and moves on to step 3 once pv drops below 0.6·sp, so the
                // swing goes below sp.
                PID.GetMember(".pv").Value += (PID.GetMember(".sp").Value - PID.GetMember(".sp").Value * 0.6 - PID.GetMember(".pv").Value) / 10;

                if (PID.GetMember(".pv").Value < PID.GetMember(".sp").Value - PID.GetMember(".sp").Value * 0.4)
                {
                    iStep.Value = (short)3;
                }
            }

            // Step 3 aims at 1.4·sp and advances past 1.2·sp; each later step halves, or nearly
            // halves, the overshoot on alternating sides of sp.
            if (iStep.Value == (short)3)
            {
                PID.GetMember(".pv").Value += (PID.GetMember(".sp").Value + PID.GetMember(".sp").Value * 0.4 - PID.GetMember(".pv").Value) / 10;

                if (PID.GetMember(".pv").Value > PID.GetMember(".sp").Value + PID.GetMember(".sp").Value * 0.2)
                {
                    iStep.Value = (short)4;
                }
            }

            // Step 4 aims at 0.8·sp and advances below 0.9·sp.
            if (iStep.Value == (short)4)
            {
                PID.GetMember(".pv").Value += (PID.GetMember(".sp").Value - PID.GetMember(".sp").Value * 0.2 - PID.GetMember(".pv").Value) / 10;

                if (PID.GetMember(".pv").Value < PID.GetMember(".sp").Value - PID.GetMember(".sp").Value * 0.1)
                {
                    iStep.Value = (short)5;
                }
            }

            // Step 5 aims at 1.1·sp and advances above 1.05·sp.
            if (iStep.Value == (short)5)
            {
                PID.GetMember(".pv").Value += (PID.GetMember(".sp").Value + PID.GetMember(".sp").Value * 0.1 - PID.GetMember(".pv").Value) / 10;

                if (PID.GetMember(".pv").Value > PID.GetMember(".sp").Value + PID.GetMember(".sp").Value * 0.05)
                {
                    iStep.Value = (short)6;
                }
            }

            // Step 6 aims at 0.95·sp and advances below 0.975·sp.
            if (iStep.Value == (short)6)
            {
                PID.GetMember(".pv").Value += (PID.GetMember(".sp").Value - PID.GetMember(".sp").Value * 0.05 - PID.GetMember(".pv").Value) / 10;

                if (PID.GetMember(".pv").Value < PID.GetMember(".sp").Value - PID.GetMember(".sp").Value * 0.025)
                {
                    iStep.Value = (short)7;
                }
            }

            // Step 7 aims at 1.025·sp and advances above 1.0125·sp.
            if (iStep.Value == (short)7)
            {
                PID.GetMember(".pv").Value += (PID.GetMember(".sp").Value + PID.GetMember(".sp").Value * 0.025 - PID.GetMember(".pv").Value) / 10;

                if (PID.GetMember(".pv").Value > PID.GetMember(".sp").Value + PID.GetMember(".sp").Value * 0.0125)
                {
                    iStep.Value = (short)8;
                }
            }
            // Step 8 aims at 0.9875·sp, so pv falls toward and below sp.
            if (iStep.Value == (short)8)
            {
                PID.GetMember(".pv").Value += (PID.GetMember(".sp").Value - PID.GetMember(".sp").Value * 0.0125 - PID.GetMember(".pv").Value) / 10;

                // The exit threshold is 0.999325·sp; with sp=100, pv must drop below 99.9325 to
                // end the sequence.
                if (PID.GetMember(".pv").Value < PID.GetMember(".sp").Value - PID.GetMember(".sp").Value * 0.000675)
                {
                    iStep.Value = (short)0;
                    // Ending sets iStep to 0, which disables every block above on later cycles,
                    // and snaps pv exactly onto sp.
                    PID.GetMember(".pv").Value = PID.GetMember(".sp").Value;
                }
            }
            // The previous timestamp is read here, before lastUpdate is overwritten with
            // DateTime.Now below, so Compute receives the time of the last cycle.
            DateTime lastTime = (DateTime)PID.GetMember(".lastUpdate").Value;
            double lastPV = (double)PID.GetMember(".lastPV").Value;
            double Isum = (double)PID.GetMember(".errSum").Value;
            double pvmax = (double)PID.GetMember(".pvMax").Value;
            double pvmin = (double)PID.GetMember(".pvMin").Value;

            double outmax = (double)PID.GetMember(".outMax").Value;
            double outmin = (double)PID.GetMember(".outMin").Value;

            //现值            
            double pv = (double)PID.GetMember(".pv").Value;
            double sp = (double)PID.GetMember(".sp").Value;
            // The result is read by index: 0 is the output, 1 is the new error sum and 2 is the
            // new last pv.
            double[] ov_array = PIDFunc.Compute(pv, pvmin, pvmax, sp, kp, ki, kd, outmin, outmax, Isum, lastPV, lastTime);

            // The PID step runs on every cycle, whatever iStep holds; only the simulated pv
            // changes stop when the step is 0.
            PID.GetMember(".lastUpdate").Value = DateTime.Now;
            // These writes store the controller state (error sum and last pv) that the next
            // OnWhile call reads back as its inputs.
            PID.GetMember(".OV").Value = ov_array[0];
            PID.GetMember(".errSum").Value = ov_array[1];
            PID.GetMember(".lastPV").Value = ov_array[2];



        }
        #endregion
        #region GetTag  

        public ITagProperty[] GetTags0c885e3d_cda1_4002_9e9b_41b5ca7aae2c()
        {
            ITagProperty[] None_Array = new ITagProperty[0];
            return None_Array;
        }
        public ITagProperty[] GetScreenTags0c885e3d_cda1_4002_9e9b_41b5ca7aae2c()
        {
            // The array has fixed slots: 0–2 gains, 3 iStep, 4–5 pv and sp, 6–8 timing and
            // integral state, 9–12 limits, 13 output.
            ITagProperty[] ScreenTag_Array = new ITagProperty[14];
            try
            {
                // If any member lookup throws, the catch below swallows it and the slots not yet
                // filled stay null.
                ScreenTag_Array[0] = (ITagProperty)PID.GetMember(".kp").GetSubscribedProperty(0);
                ScreenTag_Array[1] = (ITagProperty)PID.GetMember(".ki").GetSubscribedProperty(0);
                ScreenTag_Array[2] = (ITagProperty)PID.GetMember(".kd").GetSubscribedProperty(0);
                ScreenTag_Array[3] = (ITagProperty)iStep.GetSubscribedProperty(0);
                ScreenTag_Array[4] = (ITagProperty)PID.GetMember(".pv").GetSubscribedProperty(0);
                ScreenTag_Array[5] = (ITagProperty)PID.GetMember(".sp").GetSubscribedProperty(0);
                ScreenTag_Array[6] = (ITagProperty)PID.GetMember(".lastUpdate").GetSubscribedProperty(0);
                ScreenTag_Array[7] = (ITagProperty)PID.GetMember(".lastPV").GetSubscribedProperty(0);
                ScreenTag_Array[8] = (ITagProperty)PID.GetMember(".errSum").GetSubscribedProperty(0);
                ScreenTag_Array[9] = (ITagProperty)PID.GetMember(".pvMax").GetSubscribedProperty(0);
                ScreenTag_Array[10] = (ITagProperty)PID.GetMember(".pvMin").GetSubscribedProperty(0);
                ScreenTag_Array[11] = (ITagProperty)PID.GetMember(".outMax").GetSubscribedProperty(0);
                ScreenTag_Array[12] = (ITagProperty)PID.GetMember(".outMin").GetSubscribedProperty(0);
                ScreenTag_Array[13] = (ITagProperty)PID.GetMember(".OV").GetSubscribedProperty(0);

            }
            catch (System.Exception)
            {
            }
            return ScreenTag_Array;
        }
        #endregion
        #region GetTag

        /// <summary>
        /// The parameter is ignored; this returns the current sp member value, and its dependency
        /// is listed by the matching GetScreenTags method.
        /// </summary>
        public object Func____f321098c_325c_48fb_a3ec_2ad72f345213(ITagProperty[] Dynamic_Tag_Var_For_Script) //获取Tag or ScreenTag 的表达式
        {
            return PID.GetMember(".sp").Value;
        }
        public ITagProperty[] GetTagsf321098c_325c_48fb_a3ec_2ad72f345213() //获取Tag数组
        {
            ITagProperty[] None_Array = new ITagProperty[0];
            return None_Array;
        }
        public ITagProperty[] GetScreenTagsf321098c_325c_48fb_a3ec_2ad72f345213()
        {
            ITagProperty[] ScreenTag_Array = new ITagProperty[1];

            // Unlike the fourteen-slot version, this has no try/catch, so a failing lookup throws
            // to the caller.
            ScreenTag_Array[0] = (ITagProperty)PID.GetMember(".sp").GetSubscribedProperty(0);

            return ScreenTag_Array;
        }
        #endregion
        #region GetTag

        /// <summary>
        /// Returns the live kp value; the argument is not read.
        /// </summary>
        public object Func____cc9f3260_7b85_4e7c_8644_c8dd040bfdb7(ITagProperty[] Dynamic_Tag_Var_For_Script) //获取Tag or ScreenTag 的表达式
        {
            return PID.GetMember(".kp").Value;
        }
        public ITagProperty[] GetTagscc9f3260_7b85_4e7c_8644_c8dd040bfdb7() //获取Tag数组
        {
            ITagProperty[] None_Array = new ITagProperty[0];
            return None_Array;
        }
        public ITagProperty[] GetScreenTagscc9f3260_7b85_4e7c_8644_c8dd040bfdb7()
        {
            ITagProperty[] ScreenTag_Array = new ITagProperty[1];

            ScreenTag_Array[0] = (ITagProperty)PID.GetMember(".kp").GetSubscribedProperty(0);

            return ScreenTag_Array;
        }
        #endregion
        #region GetTag

        /// <summary>
        /// Returns the live ki value; the argument is not read.
        /// </summary>
        public object Func____c1d1a248_cead_41cf_ab81_941e3d295522(ITagProperty[] Dynamic_Tag_Var_For_Script) //获取Tag or ScreenTag 的表达式
        {
            return PID.GetMember(".ki").Value;
        }
        public ITagProperty[] GetTagsc1d1a248_cead_41cf_ab81_941e3d295522() //获取Tag数组
        {
            ITagProperty[] None_Array = new ITagProperty[0];
            return None_Array;
        }
        public ITagProperty[] GetScreenTagsc1d1a248_cead_41cf_ab81_941e3d295522()
        {
            ITagProperty[] ScreenTag_Array = new ITagProperty[1];

            ScreenTag_Array[0] = (ITagProperty)PID.GetMember(".ki").GetSubscribedProperty(0);

            return ScreenTag_Array;
        }
        #endregion
        #region GetTag

        /// <summary>
        /// Returns the live kd value; the argument is not read.
        /// </summary>
        public object Func____44fc45f1_e9e1_44b6_b74a_58b101042cd3(ITagProperty[] Dynamic_Tag_Var_For_Script) //获取Tag or ScreenTag 的表达式
        {
            return PID.GetMember(".kd").Value;
        }
        public ITagProperty[] GetTags44fc45f1_e9e1_44b6_b74a_58b101042cd3() //获取Tag数组
        {
            ITagProperty[] None_Array = new ITagProperty[0];
            return None_Array;
        }
        public ITagProperty[] GetScreenTags44fc45f1_e9e1_44b6_b74a_58b101042cd3()
        {
            ITagProperty[] ScreenTag_Array = new ITagProperty[1];

            ScreenTag_Array[0] = (ITagProperty)PID.GetMember(".kd").GetSubscribedProperty(0);

            return ScreenTag_Array;
        }
        #endregion

        #region AssignTag
        public void Button2_MouseUp(ILogicalUnit sender)
        {
            // Empty, non-numeric or out-of-range text leaves iStep as it is.
            // Values outside 1..8 leave the simulation idle.
            short step;
            if (short.TryParse(TextBox5.Text, out step))
            {
                // Writing 1 restarts the oscillation from the current pv, and writing a value from
                // 2 to 8 enters the sequence at that stage.
                iStep.Value = step;
            }
        }
        #endregion
        #region GetTag  

        public ITagProperty[] GetTagsf1b99542_f292_4fa0_aea7_9563504403e6()
        {
            ITagProperty[] None_Array = new ITagProperty[0];
            return None_Array;
        }
        public ITagProperty[] GetScreenTagsf1b99542_f292_4fa0_aea7_9563504403e6()
        {
            ITagProperty[] ScreenTag_Array = new ITagProperty[1];
            try
            {
                // Lists only iStep, the single tag that the Button2 assignment writes; a lookup
                // failure leaves slot 0 null.
                ScreenTag_Array[0] = (ITagProperty)iStep.GetSubscribedProperty(0);

            }
            catch (System.Exception)
            {
            }
            return ScreenTag_Array;
        }
        #endregion
        #region GetTag

        /// <summary>
        /// Returns the live outMin value; the argument is not read.
        /// </summary>
        public object Func____bb3174ea_05cd_4381_87c1_91dd02429735(ITagProperty[] Dynamic_Tag_Var_For_Script) //获取Tag or ScreenTag 的表达式
        {
            return PID.GetMember(".outMin").Value;
        }
        public ITagProperty[] GetTagsbb3174ea_05cd_4381_87c1_91dd02429735() //获取Tag数组
        {
            ITagProperty[] None_Array = new ITagProperty[0];
            return None_Array;
        }
        public ITagProperty[] GetScreenTagsbb3174ea_05cd_4381_87c1_91dd02429735()
        {
            ITagProperty[] ScreenTag_Array = new ITagProperty[1];

            ScreenTag_Array[0] = (ITagProperty)PID.GetMember(".outMin").GetSubscribedProperty(0);

            return ScreenTag_Array;
        }
        #endregion
        #region GetTag

        /// <summary>
        /// Returns the live outMax value; the argument is not read.
        /// </summary>
        public object Func____828487db_99d6_49ce_8ce6_0b3c081d8370(ITagProperty[] Dynamic_Tag_Var_For_Script) //获取Tag or ScreenTag 的表达式
        {
            return PID.GetMember(".outMax").Value;
        }
        public ITagProperty[] GetTags828487db_99d6_49ce_8ce6_0b3c081d8370() //获取Tag数组
        {
            ITagProperty[] None_Array = new ITagProperty[0];
            return None_Array;
        }
        public ITagProperty[] GetScreenTags828487db_99d6_49ce_8ce6_0b3c081d8370()
        {
            ITagProperty[] ScreenTag_Array = new ITagProperty[1];

            ScreenTag_Array[0] = (ITagProperty)PID.GetMember(".outMax").GetSubscribedProperty(0);

            return ScreenTag_Array;
        }
        #endregion
        #region GetTag

        /// <summary>
        /// Returns the live pvMin value; the argument is not read.
        /// </summary>
        public object Func____f0624b69_b433_4068_ad7c_83f0723387f1(ITagProperty[] Dynamic_Tag_Var_For_Script) //获取Tag or ScreenTag 的表达式
        {
            return PID.GetMember(".pvMin").Value;
        }
        public ITagProperty[] GetTagsf0624b69_b433_4068_ad7c_83f0723387f1() //获取Tag数组
        {
            ITagProperty[] None_Array = new ITagProperty[0];
            return None_Array;
        }
        public ITagProperty[] GetScreenTagsf0624b69_b433_4068_ad7c_83f0723387f1()
        {
            ITagProperty[] ScreenTag_Array = new ITagProperty[1];

            ScreenTag_Array[0] = (ITagProperty)PID.GetMember(".pvMin").GetSubscribedProperty(0);

            return ScreenTag_Array;
        }
        #endregion
        #region GetTag

        /// <summary>
        /// Returns the live pvMax value; the argument is not read.
        /// </summary>
        public object Func____fb0183db_94d6_4a93_9cd5_f19c15b1ed16(ITagProperty[] Dynamic_Tag_Var_For_Script) //获取Tag or ScreenTag 的表达式
        {
            return PID.GetMember(".pvMax").Value;
        }
        public ITagProperty[] GetTagsfb0183db_94d6_4a93_9cd5_f19c15b1ed16() //获取Tag数组
        {
            ITagProperty[] None_Array = new ITagProperty[0];
            return None_Array;
        }
        public ITagProperty[] GetScreenTagsfb0183db_94d6_4a93_9cd5_f19c15b1ed16()
        {
            ITagProperty[] ScreenTag_Array = new ITagProperty[1];

            ScreenTag_Array[0] = (ITagProperty)PID.GetMember(".pvMax").GetSubscribedProperty(0);

            return ScreenTag_Array;
        }
        #endregion

        public void Startup(ILogicalUnit sender)
        {
            // Passes the literal "Startup" to the helper; nothing here depends on a returned
            // value.
            RunServiceClientHelper.RunServiceClient("Startup");
        }
        /// <summary>
        /// Static, so a single value is shared by every instance; it starts as false.
        /// </summary>
        private static bool IsRunningWeb = false;


    }
}
