/*
 * Round-trips a sample object through BSON with Json.NET. It serializes the object into a memory
 * stream and logs the bytes as Base64. Then it deserializes a new object from those bytes and logs
 * its string value.
 */
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using System.IO;
using System;

namespace RenleRa.Json.Examples {
public class JNBsonSample {
    public void Sample(){
        JNSimpleObjectModel obj = new JNSimpleObjectModel();
        obj.IntValue = 5;
        obj.FloatValue = 4.98f;
        obj.StringValue = "Simple Object";
        obj.IntList = new System.Collections.Generic.List<int>{4,7,25,34};
        obj.ObjectType = JNObjectType.BaseClass;

        byte[] data = new byte[0];
        using(MemoryStream ms = new MemoryStream()){
            using(BsonWriter writer = new BsonWriter(ms)){
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(writer, obj);
            }
            // ToArray runs after the writer's using block ends; MemoryStream.ToArray still returns
            // the contents even when the stream has been closed.
            data = ms.ToArray();

            string debug = Convert.ToBase64String(data);
            Debug.Log(debug);
        }

        JNSimpleObjectModel output;
        using( MemoryStream ms = new MemoryStream(data)){
            using(BsonReader reader = new BsonReader(ms)){
                JsonSerializer serializer = new JsonSerializer();
                output = serializer.Deserialize<JNSimpleObjectModel>(reader);

            }
        }

        if(output != null){
            Debug.Log(output.StringValue);
        }  
    }
}
}
