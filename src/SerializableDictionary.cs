using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Classe che permette la serializzazione su Unity del dizionario, 
/// per cui è possibile utilizzare la classe come se fosse un dizionario.
/// </summary>
[Serializable()]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ISerializationCallbackReceiver
{
    [SerializeField]
    [HideInInspector]
    private List<TKey> _keys;
    [SerializeField]
    [HideInInspector]
    private List<TValue> _values;

    /// <summary>
    /// Unity cannot serialize Dictionary, so the pairs are copied into two parallel lists before
    /// serialization, in the same order.
    /// </summary>
    public void OnBeforeSerialize()
    {
        _keys = new List<TKey>(this.Count);
        _values = new List<TValue>(this.Count);

        foreach (KeyValuePair<TKey, TValue> pair in this)
        {
            _keys.Add(pair.Key);
            _values.Add(pair.Value);
        }
    }

    // load dictionary from lists
    public void OnAfterDeserialize()
    {
        // Rebuilt from the lists. If their lengths differ, the pairs past the shorter list are
        // dropped; Add throws on a duplicate key.
        this.Clear();

        for (int i = 0; i != Mathf.Min(_keys.Count, _values.Count); ++i)
        {
            this.Add(_keys[i], _values[i]);
        }
    }
}
