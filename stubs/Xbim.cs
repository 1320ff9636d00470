// Working replacement for the Xbim.Essentials calls that BVBSViewer's MainWindowViewModel.ReadFile
// makes, since the package registry here does not serve Xbim. It reads the DATA section of an IFC
// file (STEP, ISO 10303-21) and finds a bar's single property value through the property sets
// that IFCRELDEFINESBYPROPERTIES relates to it. Only the members that ReadFile calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xbim.Ifc2x3.StructuralElementsDomain;

namespace Xbim.Ifc
{
    /// <summary>
    /// One instance "#Id=TYPE(...)", or a typed value such as IFCLABEL('...') with Id 0. Arguments
    /// are strings (quoted text and plain tokens), ints (references #n), lists, typed values and
    /// null ($).
    /// </summary>
    internal class StepEntity
    {
        public int Id;
        public string Type;
        public List<object> Args;
    }

    public class IfcStore : IDisposable
    {
        internal readonly Dictionary<int, StepEntity> ById = new Dictionary<int, StepEntity>();
        internal readonly List<StepEntity> InFileOrder = new List<StepEntity>();
        // Object id -> ids of the property definitions that IFCRELDEFINESBYPROPERTIES relates to it.
        internal readonly Dictionary<int, List<int>> DefinitionsByObject = new Dictionary<int, List<int>>();
        private readonly string _text;
        private int _pos;

        public IfcInstances Instances { get; private set; }

        private IfcStore(string text)
        {
            _text = text;
            Instances = new IfcInstances(this);
            _pos = text.IndexOf("DATA;") + 5;
            // Instances follow until ENDSEC, each "#n=TYPE(...);", spread over lines or not.
            while (true)
            {
                SkipSpace();
                if (_text[_pos] != '#') break;
                int id = (int)ReadValue();
                SkipSpace();
                _pos++; // '='
                var entity = (StepEntity)ReadValue();
                SkipSpace();
                _pos++; // ';'
                entity.Id = id;
                ById[id] = entity;
                InFileOrder.Add(entity);
                // IFCRELDEFINESBYPROPERTIES(GlobalId, OwnerHistory, Name, Description, RelatedObjects, RelatingPropertyDefinition)
                if (entity.Type != "IFCRELDEFINESBYPROPERTIES") continue;
                foreach (int objectId in (List<object>)entity.Args[4])
                {
                    if (!DefinitionsByObject.ContainsKey(objectId)) DefinitionsByObject[objectId] = new List<int>();
                    DefinitionsByObject[objectId].Add((int)entity.Args[5]);
                }
            }
        }

        public static IfcStore Open(string path)
        {
            return new IfcStore(File.ReadAllText(path));
        }

        public void Dispose()
        {
        }

        private void SkipSpace()
        {
            while (char.IsWhiteSpace(_text[_pos])) _pos++;
        }

        private object ReadValue()
        {
            SkipSpace();
            switch (_text[_pos])
            {
                case '\'':
                    return ReadString();
                case '(':
                    return ReadList();
                case '$':
                    _pos++;
                    return null;
                case '#':
                    _pos++;
                    return int.Parse(ReadToken());
            }
            string token = ReadToken();
            SkipSpace();
            if (_text[_pos] == '(') return new StepEntity { Type = token, Args = ReadList() };
            return token;
        }

        private string ReadToken()
        {
            int start = _pos;
            while (!char.IsWhiteSpace(_text[_pos]) && "=,();".IndexOf(_text[_pos]) < 0) _pos++;
            return _text.Substring(start, _pos - start);
        }

        private string ReadString()
        {
            var text = new StringBuilder();
            _pos++;
            while (true)
            {
                int end = _text.IndexOf('\'', _pos);
                text.Append(_text, _pos, end - _pos);
                _pos = end + 1;
                // Two quotes stand for one quote inside the text.
                if (_text[_pos] != '\'') return text.ToString();
                text.Append('\'');
                _pos++;
            }
        }

        private List<object> ReadList()
        {
            var list = new List<object>();
            _pos++; // '('
            SkipSpace();
            if (_text[_pos] == ')')
            {
                _pos++;
                return list;
            }
            while (true)
            {
                list.Add(ReadValue());
                SkipSpace();
                // ',' between values, ')' at the end.
                if (_text[_pos++] == ')') return list;
            }
        }
    }

    public class IfcInstances
    {
        private readonly IfcStore _model;

        internal IfcInstances(IfcStore model)
        {
            _model = model;
        }

        /// <summary>
        /// The instances whose STEP type is T's name, in file order.
        /// </summary>
        public IEnumerable<T> OfType<T>() where T : IfcReinforcingBar, new()
        {
            string type = typeof(T).Name.ToUpperInvariant();
            foreach (var entity in _model.InFileOrder)
            {
                if (entity.Type == type) yield return new T { Model = _model, Entity = entity };
            }
        }
    }
}

namespace Xbim.Ifc2x3.PropertyResource
{
    public class IfcPropertySingleValue
    {
        /// <summary>
        /// The value's text, such as the text inside IFCLABEL('...'); null where the file has $.
        /// </summary>
        public string NominalValue { get; internal set; }
    }
}

namespace Xbim.Ifc2x3.StructuralElementsDomain
{
    using Xbim.Ifc;
    using Xbim.Ifc2x3.PropertyResource;

    public class IfcReinforcingBar
    {
        internal IfcStore Model;
        internal StepEntity Entity;

        /// <summary>
        /// The property of that name in the property set of that name related to this bar; null
        /// where there is no such set or property.
        /// </summary>
        public IfcPropertySingleValue GetPropertySingleValue(string pSetName, string propertyName)
        {
            List<int> definitionIds;
            if (!Model.DefinitionsByObject.TryGetValue(Entity.Id, out definitionIds)) return null;
            foreach (int definitionId in definitionIds)
            {
                // IFCPROPERTYSET(GlobalId, OwnerHistory, Name, Description, HasProperties)
                StepEntity set = Model.ById[definitionId];
                if (set.Type != "IFCPROPERTYSET" || (string)set.Args[2] != pSetName) continue;
                foreach (int propertyId in (List<object>)set.Args[4])
                {
                    // IFCPROPERTYSINGLEVALUE(Name, Description, NominalValue, Unit)
                    StepEntity property = Model.ById[propertyId];
                    if (property.Type != "IFCPROPERTYSINGLEVALUE" || (string)property.Args[0] != propertyName) continue;
                    var value = (StepEntity)property.Args[2];
                    return new IfcPropertySingleValue { NominalValue = value == null ? null : (string)value.Args[0] };
                }
            }
            return null;
        }
    }
}
