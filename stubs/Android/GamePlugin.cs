// Stand-in for the game's Android plugin and its web server, registered as the Java class
// AndroidPlatformPay reaches through AndroidJavaClass. requestUrl answers as the server would:
// uploaded saves are kept per device in a folder under persistentDataPath, gift codes come from
// giftCodes.json and the open-frame chances from openFrameChance.json beside this file.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using UnityEngine;

public class GamePlugin
{
    [ModuleInitializer]
    internal static void Register()
    {
        AndroidJavaClass.Register("com.game.plugin.GamePlugin", new GamePlugin());
    }

    public void requestUrl(string method, string param, AndroidJavaProxy callback)
    {
        callback.Invoke("onResponse", new object[] { Answer(method, param) });
    }

    public void sendMsg(string method, string param)
    {
        Debug.Log("[Android] " + method + " " + param);
    }

    static string Answer(string method, string param)
    {
        string saveFolder = Path.Combine(Application.persistentDataPath, "server");
        string beside = Path.Combine(AppContext.BaseDirectory, "Android");
        switch (method)
        {
            case "UploadSaveData":
                JsonNode upload = JsonNode.Parse(param);
                Directory.CreateDirectory(saveFolder);
                File.WriteAllText(Path.Combine(saveFolder, (string)upload["deviceUniqueId"] + ".json"), param);
                return "{\"status\":\"1\"}";
            case "DownloadSaveData":
                string saved = Path.Combine(saveFolder, param + ".json");
                if (!File.Exists(saved))
                {
                    return "{\"status\":\"0\"}";
                }
                JsonObject parts = JsonNode.Parse(File.ReadAllText(saved)).AsObject();
                parts.Remove("deviceUniqueId");
                parts["status"] = "1";
                return parts.ToJsonString();
            case "SubmitGiftCode":
                JsonNode reward = JsonNode.Parse(File.ReadAllText(Path.Combine(beside, "giftCodes.json")))[param];
                JsonObject answer = new JsonObject { ["status"] = reward == null || param.Length == 0 ? "1" : "0" };
                if (reward != null)
                {
                    answer["data"] = (string)reward;
                }
                return answer.ToJsonString();
            case "GetOpenFrameChance":
                return File.ReadAllText(Path.Combine(beside, "openFrameChance.json"));
        }
        return "{\"status\":\"1\"}";
    }
}
