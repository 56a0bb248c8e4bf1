using UnityEngine;
using System.Collections.Generic;

using Newtonsoft.Json;
using System;
using Newtonsoft.Json.Bson;

namespace RenleRa.Json.Examples {
/// <summary>
/// Public get/set properties, so Json.NET can read and set each one during a round trip.
/// </summary>
public class JNSimpleObjectModel {
    public int IntValue { get; set; } //basic int

    public float FloatValue { get; set; } //float value

    public string StringValue { get; set; } //string value 

    public List<int> IntList { get; set; } //list

    public JNObjectType ObjectType { get; set; } //enum
}

public class JNSimpleObjectSample{

    public void Sample() {
        JNSimpleObjectModel obj = new JNSimpleObjectModel();
        obj.IntValue = 5;
        obj.FloatValue = 4.98f;
        obj.StringValue = "Simple Object";
        obj.IntList = new System.Collections.Generic.List<int> {4,7,25,34};
        // Json.NET writes an enum as its number unless a converter says otherwise.
        obj.ObjectType = JNObjectType.BaseClass; //make sure to set enum if needed

        String jsonString = JsonConvert.SerializeObject (obj);

        JNSimpleObjectModel results = JsonConvert.DeserializeObject<JNSimpleObjectModel> (jsonString); //check value of int list

        // The round trip should give 4, the count of the list set above.
        Debug.Log (results.IntList.Count);
    }
}
}
