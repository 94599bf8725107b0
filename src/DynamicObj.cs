/*
 * A string-keyed or object-keyed bag of values, built from parallel name and value arrays or from
 * one alternating key, value list, that prints itself as "{key:value,...}". Collections print with
 * their length, for example "[len:2,a,b]".
 */
using System.Collections;
using System.Collections.Generic;
using System;

//代替匿名类的复杂数据结构
[System.Reflection.ObfuscationAttribute(Exclude = true)]
[Serializable]
public class DynamicObj : Hashtable {
	public DynamicObj(){}
	//和上边是一样的。只不过这里采用传参数的形式构造这个对象。由于值类型都是object类型，所以不用指定类型。
	public DynamicObj( string[] propertyName, object[] propertyValue ) {
		// propertyValue must have at least as many entries as propertyName; any extra values are
		// ignored.
		int l = propertyName.Length;
		for(int i=0;i<l;i++){
			this[propertyName[i]] = propertyValue[i];
		}
	}
	/// <summary>
	/// 科里化,返回DynamicObj,可构造{"name1",value1,"name2",value2,.....}的数据结构
	/// </summary>
	/// <param name="kvs">依次是k,v,k,v,...构成的列表</param>
	public DynamicObj(params object[] kvs){
		// Pairs are read as (kvs[0],kvs[1]), (kvs[2],kvs[3]) and so on; with an odd count the last
		// key has no value and is dropped.
		for(int j=1;j<kvs.Length;j+=2)this[kvs[j-1]] = kvs[j];
	}
	/// <summary>
	/// Entry order follows Hashtable enumeration, which is not insertion order.
	/// </summary>
	public override string ToString() {
		List<string> l = new List<string>();
		
		// Null values are left out; a null inside a collection shows as an empty string.
		foreach (DictionaryEntry item in this) {
			string values;
			if (item.Value is ICollection) {
				List<string> l2 = new List<string>();
				ICollection c = (ICollection) item.Value;
				foreach (var item2 in c) {
					l2.Add(Convert.ToString(item2));
				}
				values = "[len:"+c.Count+","+string.Join(",",l2.ToArray())+"]";
			} else {
				if (item.Value == null) {
					continue;
				}
				values = item.Value.ToString();
			}
			l.Add(item.Key+":"+values);
		}
		return "{"+string.Join(",", l.ToArray())+"}";
	}

	public static string objStr(object msg) {
        if (msg is ICollection) {
            List<string> l2 = new List<string>();
            ICollection c = (ICollection)msg;
            foreach (var item2 in c) {
                l2.Add(Convert.ToString(item2));
            }
            return "[len:" + c.Count + "," + string.Join(",", l2.ToArray()) + "]";
        }
        // A null msg gives an empty string.
        return Convert.ToString(msg);
    }
}
