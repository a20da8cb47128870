// A plain stand-in for the HMI runtime that loads screen logic: its tag table and the tags as screen logic
// sees them.
using System.Collections.Generic;
using System.Linq;
using Kernel.Tag;
using Tag;

namespace Tag
{
    /// <summary>
    /// A runtime tag: its full name "station/name" and its value in the runtime's tag table
    /// </summary>
    public class ScriptTagWrapper
    {
        /// <summary>
        /// The runtime's tag table: full name to value
        /// </summary>
        internal static readonly Dictionary<string, object> s_Tags = new Dictionary<string, object>();

        /// <summary>
        /// The unbound tag: its name has no '/' and it has no members
        /// </summary>
        public static readonly ScriptTagWrapper Default = new ScriptTagWrapper("None");

        private ScriptTagWrapper(string fullName)
        {
            _Name = fullName;
        }

        public string _Name { get; }

        /// <summary>
        /// Declares a runtime tag with its value, or sets a declared one anew, and gives its wrapper
        /// </summary>
        public static ScriptTagWrapper Declare(string fullName, object value)
        {
            s_Tags[fullName] = value;
            return new ScriptTagWrapper(fullName);
        }

        /// <summary>
        /// The part of a full name after the first '/'
        /// </summary>
        internal static string RuntimeName(string fullName)
        {
            return fullName.Substring(fullName.IndexOf('/') + 1);
        }

        /// <summary>
        /// The tag's value; reading or writing a tag that isn't declared throws KeyNotFoundException
        /// </summary>
        public dynamic Value
        {
            get { return s_Tags[_Name]; }
            set
            {
                if (!s_Tags.ContainsKey(_Name))
                {
                    throw new KeyNotFoundException("Tag not declared: " + _Name);
                }
                s_Tags[_Name] = value;
            }
        }

        /// <summary>
        /// The declared member of this tag, e.g. ".kp"
        /// </summary>
        public ScriptTagWrapper GetMember(string member)
        {
            if (!s_Tags.ContainsKey(_Name + member))
            {
                throw new KeyNotFoundException("Tag not declared: " + _Name + member);
            }
            return new ScriptTagWrapper(_Name + member);
        }

        public ITagProperty GetSubscribedProperty(int index)
        {
            return new TagProperty(RuntimeName(_Name));
        }
    }
}

namespace Kernel.Tag
{
    public interface ITagProperty
    {
        /// <summary>
        /// The tag's runtime name
        /// </summary>
        string Name { get; }
    }

    public class TagProperty : ITagProperty
    {
        public TagProperty(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class ScreenTagItem
    {
        /// <summary>
        /// The current value of the tag with that runtime name, e.g. "PID1.kp"
        /// </summary>
        public static object NormalizeRuntimeCall(string runtimeName)
        {
            return ScriptTagWrapper.s_Tags.First(tag => ScriptTagWrapper.RuntimeName(tag.Key) == runtimeName).Value;
        }
    }
}
