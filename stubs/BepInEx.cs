// Stand-in for the BepInEx mod loader; settings stay in memory.
using System;
using System.Collections.Generic;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// The arguments are ignored; BepInEx keeps them as the plug-in's GUID, name and version.
        /// </summary>
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public class BepInProcess : Attribute
    {
        public BepInProcess(string processName)
        {
        }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        /// <summary>
        /// Kept in memory here; BepInEx backs each plug-in's ConfigFile with a .cfg file named
        /// after its GUID.
        /// </summary>
        public ConfigFile Config = new ConfigFile();
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        public bool SaveOnConfigSet;

        /// <summary>
        /// Returns a new entry holding the default on every call and ignores section and key;
        /// BepInEx loads saved values and returns the existing entry for a key bound again.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription) =>
            new ConfigEntry<T> { Range = configDescription.AcceptableValues as AcceptableValueRange<T>, Value = defaultValue };
    }

    public class ConfigDescription
    {
        public readonly object AcceptableValues;

        public ConfigDescription(string description, object acceptableValues = null) => AcceptableValues = acceptableValues;
    }

    public class AcceptableValueRange<T>
    {
        private readonly T _min;
        private readonly T _max;

        public AcceptableValueRange(T minValue, T maxValue) => (_min, _max) = (minValue, maxValue);

        public T Clamp(T value) =>
            Comparer<T>.Default.Compare(value, _min) < 0 ? _min : Comparer<T>.Default.Compare(value, _max) > 0 ? _max : value;
    }

    public class ConfigEntry<T>
    {
        internal AcceptableValueRange<T> Range;
        private T _value;

        public T Value
        {
            get => _value;
            // Clamps like BepInEx but raises no SettingChanged event and never saves, whatever
            // SaveOnConfigSet says.
            set => _value = Range == null ? value : Range.Clamp(value);
        }
    }
}
