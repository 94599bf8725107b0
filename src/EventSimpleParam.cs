/*
 * Event payload that carries either a plain object or a DynamicObj along with the type kept by
 * EventBase. Each constructor sets at most one of them.
 */
using System.Reflection;

[Obfuscation(Exclude = true)]
public class EventSimpleParam : EventBase
{
    DynamicObj _dObjParams;
    object _objParams;

    public EventSimpleParam(string type) : base(type) { }

    public EventSimpleParam(string type, object objParam)
        : base(type)
    {
        this._objParams = objParam;
    }

    public EventSimpleParam(string type, DynamicObj dyObjParam)
        : base(type)
    {
        this._dObjParams = dyObjParam;
    }

    public EventSimpleParam(string type, string[] propertyName, object[] propertyValue)
        : base(type)
    {
        _dObjParams = new DynamicObj(propertyName, propertyValue);
    }

    public DynamicObj dObjParams
    {
        get
        {
            return _dObjParams;
        }
        set
        {
            this._dObjParams = value;
        }
    }

    public object objParams
    {
        get
        {
            return _objParams;
        }
        set
        {
            this._objParams = value;
        }
    }


    /// <summary>
    /// Prints only the DynamicObj payload, under the label objParams; the plain object payload is
    /// not shown.
    /// </summary>
    public override string ToString()
    {
        return string.Format("[EventSimpleParam:type={0}, objParams={1}]", type, dObjParams);
    }
}
