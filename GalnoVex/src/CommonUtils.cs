/*
 * JSON helpers built on Newtonsoft.Json. Clone deep-copies by serializing and then deserializing,
 * so only members that the serializer writes and reads carry over.
 */
using System;
using MeldaRa;
using Newtonsoft.Json;

namespace GalnoVex
{
	public class CommonUtils
	{
		public CommonUtils()
		{
		}

		public static MonsterData Clone (MonsterData data)
		{
			return (MonsterData)Clone (data, typeof(MonsterData));
		}

		public static Object Clone (object obj, Type type)
		{
			var jsonData = JsonConvert.SerializeObject (obj);
			return JsonConvert.DeserializeObject (jsonData, type);
		}

		public static string SerializeJson(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}

		public static object DeserializeJson(string json, Type type)
		{
			return JsonConvert.DeserializeObject(json, type);
		}
	}
}
