/*
 * Event payload that adds int, float and string values, each single or as an array, to the object
 * and DynamicObj payloads it inherits. The properties only store and return their fields, so a
 * handler reads whatever the sender set.
 */
using System.Reflection;

[Obfuscation(Exclude = true)]
public class EventParam : EventSimpleParam
{
    int _intParam;
    int[] _intParams;
    public float _floatParam;
    float[] _floatParams;
    string _stringParam;
    string[] _stringParams;

    public EventParam(string type)
        : base(type)
    {

    }

    public int intParam
    {
        get
        {
            return _intParam;
        }
        set
        {
            this._intParam = value;
        }
    }

    public int[] intParams
    {
        get
        {
            return _intParams;
        }
        set
        {
            this._intParams = value;
        }
    }

    public float floatParam
    {
        get
        {
            return _floatParam;
        }
        set
        {
            this._floatParam = value;
        }
    }

    public float[] floatParams
    {
        get
        {
            return _floatParams;
        }
        set
        {
            this._floatParams = value;
        }
    }

    public string stringParam
    {
        get
        {
            return _stringParam;
        }
        set
        {
            this._stringParam = value;
        }
    }

    public string[] stringParams
    {
        get
        {
            return _stringParams;
        }
        set
        {
            this._stringParams = value;
        }
    }

    /// <summary>
    /// Leaves out both int values, labels dObjParams as objParams, and prints arrays by their type
    /// name rather than their elements, because string.Format calls ToString on them.
    /// </summary>
    public override string ToString()
    {
        return string.Format("[EventParam: type={0}, floatParam={1}, floatParams={2}, stringParam={3}, stringParams={4}, objParams={5}]", type, floatParam, floatParams, stringParam, stringParams, dObjParams);
    }

}
