// A plain stand-in for the HMI runtime that loads screen logic: the interface it calls a screen's logic
// through, the handlers' types and the service client.
using System;
using Graphics;
using Kernel.Logic;
using Logic.UserLogic;
using Tag;

namespace Logic
{
    /// <summary>
    /// A screen's logic as the runtime calls it
    /// </summary>
    public interface IDocumentLogic
    {
        IGDocumentWrapper Document { set; }

        void setScreenTag(string varName, ScriptTagWrapper tag);

        ScriptTagWrapper getScreenTag(string varName);

        object getScreenTagValue(string screenTagExpr);

        void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler);

        void Startup(ILogicalUnit sender);

        void OnWhile(ILogicalUnit sender);
    }
}

namespace Logic.UserLogic
{
    /// <summary>
    /// The unit of logic that raised a handler
    /// </summary>
    public interface ILogicalUnit
    {
    }
}

namespace Kernel.Logic
{
    public delegate void ScreenTagChangingHandler(string screenTag);

    public delegate void ScreenTagChangedHandler(string screenTag);
}

namespace Kernel.AppClient
{
    public static class RunServiceClientHelper
    {
        /// <summary>
        /// Writes one line naming the request
        /// </summary>
        public static void RunServiceClient(string name)
        {
            Console.WriteLine("service client: " + name);
        }
    }
}
