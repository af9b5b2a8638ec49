// Stands in for the BepInEx loader's plug-in attributes, base class and config file.
using System;
using System.IO;
using IniParser.Model;
using IniParser.Parser;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// Name and Version are dropped in this stub, while BepInEx's attribute keeps both as
        /// properties.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
        }

        public string GUID { get; }
    }

    public class BepInDependency : Attribute
    {
        /// <summary>
        /// The dependency GUID is ignored in this stub, while BepInEx keeps it and uses it to order
        /// plug-in loading.
        /// </summary>
        public BepInDependency(string DependencyGUID)
        {
        }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            BepInPlugin plugin = (BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin));
            Config = new Configuration.ConfigFile("BepInEx/config/" + plugin.GUID + ".cfg");
        }

        public Configuration.ConfigFile Config { get; }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly string path;

        private readonly IniData data;

        public ConfigFile(string path)
        {
            this.path = path;
            IniDataParser parser = new IniDataParser();
            parser.Configuration.CommentString = "#";
            data = parser.Parse(File.Exists(path) ? File.ReadAllText(path) : "");
        }

        public ConfigWrapper<T> Wrap<T>(string section, string key, string description, T defaultValue)
        {
            string value = data[section][key];
            if (value == null)
            {
                // A missing key is written with its default under its description.
                value = defaultValue.ToString();
                data[section][key] = value;
                foreach (string line in description.TrimEnd('\n').Split('\n'))
                {
                    data[section].GetKeyData(key).Comments.Add("# " + line);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, data.ToString());
            }
            return new ConfigWrapper<T> { Value = (T)Convert.ChangeType(value, typeof(T)) };
        }
    }

    public class ConfigWrapper<T>
    {
        public T Value { get; set; }
    }
}
