/*
 * The motor-parameter model that Motion reads from the <MotorParameter> part of a description
 * file: items (address, offset, size and value metadata of a data type) and the categories that
 * group them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelrelix.Shared.Helpers;
using Pelrelix.Shared.Models;

namespace Pelrelix.Shared.Helpers
{
    /// <summary>
    /// Maps the datatype text of a description file to a data type.
    /// </summary>
    public static class DataTypeMapper
    {
        public enum DataTypes { _unknown = 0, Bool, Int8, UInt8, Int16, UInt16, Int32, UInt32, Float }

        private static readonly Dictionary<string, DataTypes> s_names = new Dictionary<string, DataTypes>(StringComparer.OrdinalIgnoreCase)
        {
            { "bool", DataTypes.Bool }, { "boolean", DataTypes.Bool },
            { "int8", DataTypes.Int8 }, { "sbyte", DataTypes.Int8 },
            { "uint8", DataTypes.UInt8 }, { "byte", DataTypes.UInt8 },
            { "int16", DataTypes.Int16 }, { "short", DataTypes.Int16 },
            { "uint16", DataTypes.UInt16 }, { "ushort", DataTypes.UInt16 }, { "word", DataTypes.UInt16 },
            { "int32", DataTypes.Int32 }, { "int", DataTypes.Int32 },
            { "uint32", DataTypes.UInt32 }, { "uint", DataTypes.UInt32 }, { "dword", DataTypes.UInt32 },
            { "float", DataTypes.Float }, { "single", DataTypes.Float },
        };

        /// <summary>
        /// Case and surrounding blanks are ignored; null or unknown text gives _unknown and false.
        /// </summary>
        public static bool TryMatch(string text, out DataTypes dataType)
        {
            if (text != null && s_names.TryGetValue(text.Trim(), out dataType))
                return true;
            dataType = DataTypes._unknown;
            return false;
        }

        /// <summary>Bytes a value of the type takes; 0 for _unknown.</summary>
        public static int SizeOf(DataTypes dataType)
        {
            switch (dataType)
            {
                case DataTypes.Bool: case DataTypes.Int8: case DataTypes.UInt8: return 1;
                case DataTypes.Int16: case DataTypes.UInt16: return 2;
                case DataTypes.Int32: case DataTypes.UInt32: case DataTypes.Float: return 4;
                default: return 0;
            }
        }
    }
}

namespace Pelrelix.Shared.Models
{
    /// <summary>A text of the description file with its translation key.</summary>
    public class TextAttribute
    {
        public string Text { get; set; } = string.Empty;
        public string Key { get; set; } = string.Empty;

        public override string ToString() { return Text; }
    }

    /// <summary>Data type, range and named options of a motor parameter's value.</summary>
    public class ValueMetadata
    {
        public DataTypeMapper.DataTypes DataType { get; set; }
        public int Minimum { get; set; } = int.MinValue;
        public int Maximum { get; set; } = int.MaxValue;
        public Dictionary<int, TextAttribute> OptionDictionary { get; set; } = new Dictionary<int, TextAttribute>();

        /// <summary>Within Minimum..Maximum and, when there are options, one of them.</summary>
        public bool IsValid(int value)
        {
            return value >= Minimum && value <= Maximum && (OptionDictionary.Count == 0 || OptionDictionary.ContainsKey(value));
        }
    }

    public interface IMotorParameterItem
    {
        string ID { get; }
        int Address { get; }
        int Offset { get; }
        int Size { get; }
        DataTypeMapper.DataTypes DataType { get; }
        TextAttribute Name { get; set; }
        TextAttribute Unit { get; set; }
        TextAttribute Description { get; set; }
        ValueMetadata ValueMetadata { get; set; }
        int Value { get; set; }
    }

    /// <summary>One motor parameter at an address and offset, of a data type and size.</summary>
    public class MotorParameterItem : IMotorParameterItem
    {
        public string ID { get; private set; }
        public int Address { get; private set; }
        public int Offset { get; private set; }
        public int Size { get; private set; }
        public DataTypeMapper.DataTypes DataType { get; private set; }
        public TextAttribute Name { get; set; } = new TextAttribute();
        public TextAttribute Unit { get; set; } = new TextAttribute();
        public TextAttribute Description { get; set; } = new TextAttribute();
        public ValueMetadata ValueMetadata { get; set; } = new ValueMetadata();
        public int Value { get; set; }

        private MotorParameterItem() { }

        /// <summary>
        /// Null for an unknown data type, a negative address or offset, or a size that cannot hold
        /// the type.
        /// </summary>
        public static IMotorParameterItem Create(DataTypeMapper.DataTypes dataType, string id, int address, int offset, int size)
        {
            int typeSize = DataTypeMapper.SizeOf(dataType);
            if (typeSize == 0 || address < 0 || offset < 0 || size < typeSize)
                return null;
            return new MotorParameterItem { ID = id ?? string.Empty, Address = address, Offset = offset, Size = size, DataType = dataType };
        }

        public override string ToString() { return string.Format("{0} ({1})", Name.Text, ID); }
    }
}

namespace Pelrelix.NetworkService.Models
{
    /// <summary>A named group of motor parameters.</summary>
    public class MotorParameterCategory
    {
        public string ID { get; private set; }
        public TextAttribute Name { get; private set; }
        public TextAttribute Description { get; private set; }
        public List<IMotorParameterItem> Items { get; private set; }

        public MotorParameterCategory(string id, TextAttribute name, TextAttribute description, List<IMotorParameterItem> items)
        {
            ID = id;
            Name = name ?? new TextAttribute();
            Description = description ?? new TextAttribute();
            Items = items ?? new List<IMotorParameterItem>();
        }
    }
}
