// A plain stand-in for the HMI runtime that loads screen logic: the screen document, its window and its
// objects, loaded from a screen file.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;

namespace Graphics
{
    /// <summary>
    /// The screen document that the runtime hands to a screen's logic
    /// </summary>
    public interface IGDocumentWrapper
    {
        IGWindow getWindow();

        object getScriptGraphicObjectByName(string name);
    }

    /// <summary>
    /// The screen's window
    /// </summary>
    public interface IGWindow
    {
        double Width { get; set; }

        double Height { get; set; }

        double Left { get; set; }

        double Top { get; set; }

        string Title { get; set; }

        void Maximize();

        void Minimize();

        void Restore();

        void Close();

        void Print(string title);
    }

    /// <summary>
    /// A screen loaded from its screen file: the title and one object of the named type for each object
    /// </summary>
    public class GDocumentWrapper : IGDocumentWrapper
    {
        private readonly GWindow m_Window = new GWindow();
        private readonly Dictionary<string, object> m_Objects = new Dictionary<string, object>();

        public GDocumentWrapper(string path)
        {
            XElement screen = XElement.Load(path);
            m_Window.Title = (string)screen.Attribute("Title");
            foreach (XElement item in screen.Elements("Object"))
            {
                m_Objects.Add((string)item.Attribute("Name"), CreateObject((string)item.Attribute("Type")));
            }
        }

        private static object CreateObject(string type)
        {
            switch (type)
            {
                case "TextBox":
                    return new TextBox();
                case "Label":
                    return new Label();
                case "Button":
                    return new Button();
                case "Trend":
                    return new GTrend();
            }
            throw new ArgumentException("Unknown object type: " + type);
        }

        public IGWindow getWindow()
        {
            return m_Window;
        }

        /// <summary>
        /// The object of that name; an unknown name throws KeyNotFoundException
        /// </summary>
        public object getScriptGraphicObjectByName(string name)
        {
            return m_Objects[name];
        }
    }

    /// <summary>
    /// A window that keeps its place, size, title and state as values
    /// </summary>
    public class GWindow : IGWindow
    {
        public double Width { get; set; }

        public double Height { get; set; }

        public double Left { get; set; }

        public double Top { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Normal, Maximized, Minimized or Closed
        /// </summary>
        public string State { get; private set; } = "Normal";

        public void Maximize()
        {
            State = "Maximized";
        }

        public void Minimize()
        {
            State = "Minimized";
        }

        public void Restore()
        {
            State = "Normal";
        }

        public void Close()
        {
            State = "Closed";
        }

        public void Print(string title)
        {
            Console.WriteLine("print: " + title);
        }
    }
}

namespace Graphics.Objects
{
    public interface IGTrend
    {
    }

    public class GTrend : IGTrend
    {
    }
}

namespace Graphics.Objects.ScriptObjects
{
    public interface ITextBox
    {
        string Text { get; set; }
    }

    public interface ILabel
    {
    }

    public interface IButton
    {
    }

    public class TextBox : ITextBox
    {
        public string Text { get; set; } = "";
    }

    public class Label : ILabel
    {
    }

    public class Button : IButton
    {
    }
}
