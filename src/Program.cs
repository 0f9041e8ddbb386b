/*
 * Drives the back end from a console in place of the front end. Main subscribes to the publisher
 * before connecting, so events raised while a robot is sought are printed too, then reads lines
 * until input ends. Split turns each line into words, Call picks a matching Manager overload by
 * reflection, Convert_argument turns each word into its parameter's type, and Format turns the
 * return value into text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Server.Communication_Types;
using Server.Global_Variables;

namespace Server
{
    /// <summary>
    /// The start: plays the front end. It prints every published event, connects the back end
    /// as the front end does, then calls Manager's public static methods typed on standard input
    /// as "Name arg ...", and prints what they return.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Publisher.Instance.Event_published += (sender, e) => Console.WriteLine(Format(e));
            Manager.Add_new_device(GlobalVariables.DeviceType.Engineering_file, GlobalVariables.ConnectionType.Serial_port);
            Manager.Client_up();
            Manager.Find_robot(true, args.Length > 0 ? args[0] : "Auto");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                    continue;
                try
                {
                    Console.WriteLine(Call(line));
                }
                catch (Exception ex)
                {
                    // Invoke wraps an exception thrown inside a Manager method, so the inner one
                    // is printed to show that method's own message.
                    Console.WriteLine("Error: " + (ex is TargetInvocationException ? ex.InnerException : ex).Message);
                }
            }
        }

        /// <summary>
        /// Calls the Manager method that the line names. Words are split on spaces ("..." keeps
        /// spaces); an argument that starts with '&lt;' is XML and takes the rest of the line.
        /// </summary>
        public static string Call(string line)
        {
            List<string> words = Split(line);
            string name = words[0];
            List<string> values = words.Skip(1).ToList();
            MethodInfo[] methods = typeof(Manager).GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == name).ToArray();
            if (methods.Length == 0)
                return "Error: no command " + name;
            // Overloads with fewer string parameters are tried first, so a word that parses as a
            // number or enum reaches the typed overload: with X(int) and X(string), "X 5" calls
            // X(int) and "X five" falls back to X(string).
            foreach (MethodInfo method in methods.OrderBy(m => m.GetParameters().Count(p => p.ParameterType == typeof(string))))
            {
                ParameterInfo[] parameters = method.GetParameters();
                // A word count fits when it lies between the required parameters and all
                // parameters; missing optional ones take their declared defaults.
                if (values.Count > parameters.Length || values.Count < parameters.Count(p => !p.IsOptional))
                    continue;
                object[] arguments = new object[parameters.Length];
                try
                {
                    for (int i = 0; i < parameters.Length; i++)
                        arguments[i] = i < values.Count ? Convert_argument(values[i], parameters[i].ParameterType) : parameters[i].DefaultValue;
                }
                catch (Exception)
                {
                    // A word that doesn't convert rejects only this overload; the next one is
                    // tried.
                    continue;
                }
                // An exception thrown by the method itself is not caught here, so no other
                // overload is tried once a call has run.
                object result = method.Invoke(null, arguments);
                // A returned Task is not waited for; the line reports Done as soon as the method
                // hands it back.
                return method.ReturnType == typeof(void) || result is Task ? "Done: " + name : Format(result);
            }
            return "Error: wrong arguments for " + name + "(" + string.Join("; ", methods.Select(m => string.Join(", ", m.GetParameters().Select(p => p.ParameterType.Name + " " + p.Name)))) + ")";
        }

        static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            int i = 0;
            // Trace of 'Set "a b" 3 <x/>': "Set" ends at the space, the quoted word is cut between
            // its quotes to "a b", then "3", and "<x/>" takes the rest. A quote with no closing
            // one runs to the line's end; '<' counts as XML only at a word's start.
            while (i < line.Length)
            {
                if (line[i] == ' ') { i++; continue; }
                if (line[i] == '<') { words.Add(line.Substring(i)); break; }
                int end = line[i] == '"' ? line.IndexOf('"', i + 1) : line.IndexOf(' ', i);
                if (end < 0) end = line.Length;
                words.Add(line[i] == '"' ? line.Substring(i + 1, end - i - 1) : line.Substring(i, end - i));
                i = end + 1;
            }
            return words;
        }

        static object Convert_argument(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type.IsPrimitive)
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                // Items are comma-separated with empty ones dropped, so a string item can't itself
                // hold a comma.
                foreach (string item in text.Split(',', StringSplitOptions.RemoveEmptyEntries))
                    list.Add(Convert_argument(item, type.GetGenericArguments()[0]));
                return list;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
                // Each entry splits at its first ':' only, so "1:a:b" gives key 1 and value "a:b";
                // an entry without ':' or a repeated key throws, which rejects the overload.
                foreach (string[] pair in text.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(item => item.Split(':', 2)))
                    dictionary.Add(Convert_argument(pair[0], type.GetGenericArguments()[0]), Convert_argument(pair[1], type.GetGenericArguments()[1]));
                return dictionary;
            }
            // Any other type needs a parameterless constructor and is filled from the XML text; a
            // null result becomes a FormatException, so Call tries the next overload.
            return XmlControl.Xml_read_text(Activator.CreateInstance(type), text) ?? throw new FormatException("not XML of " + type.Name);
        }

        /// <summary>
        /// A value as text: an object as its class and public fields, a list as its items.
        /// </summary>
        public static string Format(object value, int depth = 0)
        {
            if (value == null)
                return "null";
            Type type = value.GetType();
            // String is tested before IEnumerable so it prints as text, not as a list of
            // characters.
            if (value is string || type.IsPrimitive || type.IsEnum || value is DateTime || value is TimeSpan || value is decimal)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is DataTable table)
                return "[" + string.Join(", ", table.Rows.Cast<DataRow>().Select(r => "[" + string.Join(", ", r.ItemArray.Select(c => Format(c, depth + 1))) + "]")) + "]";
            if (value is IDictionary dictionary)
                return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(k => Format(k, depth + 1) + "=" + Format(dictionary[k], depth + 1))) + "}";
            if (value is IEnumerable items)
                return "[" + string.Join(", ", items.Cast<object>().Select(x => Format(x, depth + 1))) + "]";
            // Depth limits only object expansion: a nested object at depth 3 or more prints as its
            // class name, while lists and dictionaries are expanded at any depth.
            if (depth > 2)
                return type.Name;
            // Indexed properties are skipped because reading them needs index arguments.
            IEnumerable<string> fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(value), depth + 1))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + Format(p.GetValue(value), depth + 1)));
            return type.Name + " { " + string.Join(", ", fields) + " }";
        }
    }
}
