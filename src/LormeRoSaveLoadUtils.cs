/*
 * Runs server requests through the Android bridge in AndroidPlatformPay: uploading and downloading
 * save data, redeeming gift codes, fetching open-frame chances and sending advertisement messages.
 * Each request method raises a waiting flag and passes a callback. The callback only stores the
 * raw response text and raises a matching got flag. Update must be called repeatedly for results
 * to take effect. When both flags of a pair are set, it parses the JSON, applies the result to
 * RuntimeDataManager, Config or the UI, and clears both flags. The serializable classes at the end
 * fix the JSON field names exchanged with the bridge.
 */
using UnityEngine;
using System.Collections.Generic;

public class LormeRoSaveLoadUtils
{
		#region UploadSaveData
		/// <summary>
		/// Upload handshake: UploadSaveData sets the waiting flag, OnUploadSaveDataFinished sets
		/// the got flag, and uploadResult holds the raw reply until Update parses it. The download,
		/// gift code and open-frame regions repeat this three-field pattern.
		/// </summary>
		static bool isWaitingForUploadResult = false;
		static bool isGotUploadResult = false;
		static string uploadResult = string.Empty;

		/// <summary>
		/// Checks the four request pairs in a fixed order (upload, download, gift code, open-frame
		/// chance), and several can be handled in one call. A reply that arrives while its waiting
		/// flag is clear is never handled, because the next request method resets the got flag to
		/// false.
		/// </summary>
		public static void Update()
		{
			if(isWaitingForUploadResult && isGotUploadResult)
			{
				LormeRoSaveData_Upload_Resp resp = JsonUtility.FromJson<LormeRoSaveData_Upload_Resp>(uploadResult);
				Debug.Log(resp.status);
				Debug.Log(JsonUtility.ToJson(resp));
				// Only a status of "1" counts as a successful upload; any other value, including a
				// missing one, shows the failure text.
				if(resp.status == "1")
				{
					UIManager.instance.uploadSaveDataPanel.ShowResult(true,null);
				}
				else
				{ 
					UIManager.instance.uploadSaveDataPanel.ShowResult(false,StaticDataManager.languageLib.GetLanaguage("uiText_GiftCode_ErrorCode_9"));
				}
				isWaitingForUploadResult = false;
				isGotUploadResult = false;
			}

			if(isWaitingForDownloadResult && isGotDownloadResult)
			{
				LormeRoSaveData_Download resp = JsonUtility.FromJson<LormeRoSaveData_Download>(downloadResult);
				// For downloads the rule is reversed: any status other than "0" counts as success.
				if(resp.status !="0")
				{
					// Each section is applied on its own. An empty or missing string leaves that
					// local data untouched, while a present one replaces the runtime data and is
					// saved at once. For example, a reply with only saveData_pet filled changes
					// pets alone and still reports success.
					if(!string.IsNullOrEmpty(resp.saveData_world))
					{
						string saveTxt = resp.saveData_world;
						// World data is reset from the text, written back to storage from the same
						// string, and only then is the gift flag recalculated, so the
						// recalculation sees the downloaded state.
						RuntimeDataManager.worldData.ResetData(saveTxt);
						RuntimeDataManager.worldData.SaveRuntimeDataByString(saveTxt);
                        TimeManager.instance.RecalculateIsNewGift();
					}
					if(!string.IsNullOrEmpty(resp.saveData_equip))
					{
						string saveTxt = resp.saveData_equip;
						RuntimeDataManager.equipData.ResetDataByText(saveTxt);
						RuntimeDataManager.equipData.SaveData();
					}
					if(!string.IsNullOrEmpty(resp.saveData_pet))
					{
						string saveTxt = resp.saveData_pet;
						RuntimeDataManager.petData.ResetDataByText(saveTxt);
						RuntimeDataManager.petData.SaveData();
					}
					if(!string.IsNullOrEmpty(resp.saveData_resource))
					{
						string saveTxt = resp.saveData_resource;
						RuntimeDataManager.resouceItemData.ResetDataByText(saveTxt);
						RuntimeDataManager.resouceItemData.SaveData();
					}
					if(!string.IsNullOrEmpty(resp.saveData_talent))
					{
						string saveTxt = resp.saveData_talent;
						RuntimeDataManager.talentData.ResetDataByText(saveTxt);
						RuntimeDataManager.talentData.SaveData();
					}
					if(!string.IsNullOrEmpty(resp.saveData_passive))
					{
						string saveTxt = resp.saveData_passive;
						RuntimeDataManager.passiveData.ResetDataByText(saveTxt);
						RuntimeDataManager.passiveData.SaveData();
					}
					if(!string.IsNullOrEmpty(resp.saveData_achievement))
					{
						string saveTxt = resp.saveData_achievement;
						RuntimeDataManager.achievementData.ResetDataByText(saveTxt);
						RuntimeDataManager.achievementData.SaveData();
					}
					
					UIManager.instance.uploadSaveDataPanel.ShowDownloadResult(true,null);
				}
				else
				{
					UIManager.instance.uploadSaveDataPanel.ShowDownloadResult(false,StaticDataManager.languageLib.GetLanaguage("uiText_GiftCode_ErrorCode_9"));
				}
				isWaitingForDownloadResult = false;
				isGotDownloadResult = false;
			}
		

			if(isWaitintForGiftCode && isGotGiftCodeResult)
			{
				LormeRoGiftCodeData data = JsonUtility.FromJson<LormeRoGiftCodeData>(giftcodeResult);
				// Gift codes report success as status "0". The UI is told of success with the raw
				// data before the rewards below are applied.
				if(data.status == "0")
				{
					UIManager.instance.titlePanel.giftCodePanel.OnSubmitGiftCode_Suc(data.data);
					//apply giftcode
					if(!string.IsNullOrEmpty(data.data))
					{
						// The reward string is split into entries of the form key:value, and item
						// entries may add a third :count part. Keys are lowercased and trimmed
						// before matching, but values are passed on untrimmed.
						string[] resultStrs = DataUtils.SplitStringToStringList(data.data);
						for(int i = 0 ; i < resultStrs.Length ; i++)
						{
							string[] resultStrParams = resultStrs[i].Split(':');
							// Entries with fewer than two parts are skipped, so unlockhair must
							// also be written with a colon and some value. Keys not listed in the
							// switch are ignored.
							if(resultStrParams.Length >= 2)
							{
								switch(resultStrParams[0].ToLower().Trim())
								{
									case "soul":
										// Soul is added to the current total: 200 held plus
										// soul:50 sets 250.
										int addedSoul = Fun.GetInt(resultStrParams[1]);
										int curSoul = RuntimeDataManager.worldData.curMainPlayerSoul;
										curSoul += addedSoul;
										RuntimeDataManager.worldData.SetCurSoul(curSoul, true);
									break;
									case "unlockequiptype":
										EnumDefine.ENUM_EquipType equipType;
										// This TryParse overload is case-sensitive, so a string
										// that does not parse as an ENUM_EquipType unlocks
										// nothing.
										if(System.Enum.TryParse(resultStrParams[1], out equipType))
											RuntimeDataManager.equipData.UnlockEquipType(equipType);
									break;
									case "unlockequipid":
										int equipId = Fun.GetInt(resultStrParams[1]);
										RuntimeDataManager.equipData.UnlockEquip(equipId);
									break;
									case "unlockpassive":
										int passiveId = Fun.GetInt(resultStrParams[1]);
										RuntimeDataManager.passiveData.UnlockPassive(passiveId);
									break;
									case "unlockpet":
										int petId = Fun.GetInt(resultStrParams[1]);
										RuntimeDataManager.petData.UnlockPet(petId);
									break;
									case "unlockachievement":
										int achievementId = Fun.GetInt(resultStrParams[1]);
										RuntimeDataManager.achievementData.UnlockAchievement(achievementId,true);
									break;
									case "item":
										int itemId =Fun.GetInt(resultStrParams[1]);
										// item:12:3 gives three of item 12, while item:12 gives
										// one.
										int itemCount = resultStrParams.Length > 2 ? Fun.GetInt(resultStrParams[2]) : 1;
										StaticData_LootItem itemData = StaticDataManager.lootItemLib.GetLootItemById(itemId);
										// Only loot items of resource type are granted; entries
										// naming other item types are accepted but add nothing.
										if(itemData.itemType == EnumDefine.ENUM_ItemType.E_Resource)
										{
											List<Vec2> itemIdList = new List<Vec2>();
											itemIdList.Add(new Vec2(itemId,itemCount));
											RuntimeDataManager.resouceItemData.AddResource(itemIdList);
										}
									break;
									case "unlockhair":
										RuntimeDataManager.worldData.UnlockHair();
									break;
								}
							}
						}
					}
				}
				else
				{
					// Any other status picks the error text whose key ends in that status, so
					// status "3" reads uiText_GiftCode_ErrorCode_3.
					string giftcodeErrMsg = StaticDataManager.languageLib.GetLanaguage("uiText_GiftCode_ErrorCode_" + data.status);
					UIManager.instance.titlePanel.giftCodePanel.OnSubmitGiftCode_Fail(giftcodeErrMsg);
				}
				isGotGiftCodeResult = false;
				isWaitintForGiftCode = false;
			}

			if(isWaitingForOpenFrameChance && isGotOpenFrameChance)
			{
				LormeRoOpenFrameChance frameData = JsonUtility.FromJson<LormeRoOpenFrameChance>(openFrameChanceResult);
				// Parsed chances overwrite the four Config values that GetOpenFrameChance zeroed
				// before sending.
				Config.OPENFRAMECHANCE_FIRSTHALL = Fun.GetInt(frameData.firstHallChance);
				Config.OPENFRAMECHANCE_HALL = Fun.GetInt(frameData.hallChance);
				Config.OPENFRAMECHANCE_PET = Fun.GetInt(frameData.petPageChance);
				Config.OPENFRAMECHANCE_WPN = Fun.GetInt(frameData.weaponPageChance);
				isWaitingForOpenFrameChance = false;
				isGotOpenFrameChance = false;
			}
		}



		/// <summary>
		/// Gathers the device id and the seven runtime save strings into one JSON payload for the
		/// bridge.
		/// </summary>
		public static void UploadSaveData()
		{
			LormeRoSaveData_Upload data = new LormeRoSaveData_Upload();
			data.deviceUniqueId = Config.GetUniqueID();
			data.saveData_world = RuntimeDataManager.worldData.GetSaveDataString();
			data.saveData_equip = RuntimeDataManager.equipData.GetSaveDataText();
			data.saveData_pet = RuntimeDataManager.petData.GetSaveDataText();
			data.saveData_resource = RuntimeDataManager.resouceItemData.GetSaveDataText();
			data.saveData_talent = RuntimeDataManager.talentData.GetSaveDataText();
			data.saveData_passive = RuntimeDataManager.passiveData.GetSaveDataText();
			data.saveData_achievement = RuntimeDataManager.achievementData.GetSaveDataText();

			string jsonStr = JsonUtility.ToJson(data);
			Debug.Log("Upload savedata : " + jsonStr);
			// Both flags are set before the bridge call, so even a callback that fires during
			// requestUrlFromJava is matched with this request.
			isWaitingForUploadResult = true;
			isGotUploadResult = false;
			AndroidPlatformPay.requestUrlFromJava("UploadSaveData",jsonStr ,OnUploadSaveDataFinished);
		}

		static void OnUploadSaveDataFinished(string respone)
		{
			uploadResult = respone;
			isGotUploadResult = true;
		}
		  

		#endregion

		#region DownloadSaveData

		static bool isWaitingForDownloadResult = false;
		static bool isGotDownloadResult = false;
		static string downloadResult = string.Empty;

		/// <summary>
		/// Sends only the id from Config.GetUniqueID, which is the same value UploadSaveData places
		/// in deviceUniqueId.
		/// </summary>
		public static void DownloadSaveData()
		{
			isWaitingForDownloadResult = true;
			isGotDownloadResult = false;
			AndroidPlatformPay.requestUrlFromJava("DownloadSaveData",Config.GetUniqueID() ,OnDownloadSaveDataFinished);
		}

		static void OnDownloadSaveDataFinished(string respone)
		{
			downloadResult = respone;
			isGotDownloadResult = true;
		}




		#endregion

		#region GiftCode
		static bool isWaitintForGiftCode = false;
		static bool isGotGiftCodeResult = false;
		static string giftcodeResult = string.Empty;
		/// <summary>
		/// The code text is forwarded unchanged, and its result is applied later in Update.
		/// </summary>
		public static void SubmitGiftCode(string code)
		{
			isWaitintForGiftCode = true;
			isGotGiftCodeResult = false;
			AndroidPlatformPay.requestUrlFromJava("SubmitGiftCode",code ,OnSubmitGiftCodeFinished);
		}
		
		static void OnSubmitGiftCodeFinished(string respone)
		{
			giftcodeResult = respone;
			isGotGiftCodeResult = true;
		}

		#endregion

		#region GetOpenFrame

		static bool isWaitingForOpenFrameChance = false;
		static bool isGotOpenFrameChance = false;
		static string openFrameChanceResult = string.Empty;

		/// <summary>
		/// Zeroes all four chances first, so they read 0 here until a reply has been handled by
		/// Update.
		/// </summary>
		public static void GetOpenFrameChance()
		{
			isWaitingForOpenFrameChance = true;
			isGotOpenFrameChance = false;
			Config.OPENFRAMECHANCE_FIRSTHALL = 0;
			Config.OPENFRAMECHANCE_HALL = 0;
			Config.OPENFRAMECHANCE_PET = 0;
			Config.OPENFRAMECHANCE_WPN = 0;
			AndroidPlatformPay.requestUrlFromJava("GetOpenFrameChance",string.Empty ,OnGetOpenFrameChanceFinished);
		}

		static void OnGetOpenFrameChanceFinished(string respone)
		{
			openFrameChanceResult = respone;
			isGotOpenFrameChance = true;
		}

		#endregion

		#region Advertizement
		/// <summary>
		/// Advertisement messages go through SendMsgToJava with no callback, and nothing here waits
		/// for an answer. The int is sent as its decimal string, so type 2 sends "2".
		/// </summary>
		public static void SubmitAdvertizement(int type)
		{
			Debug.Log("[Zenbevik] Submit Advertizement " + type);
			AndroidPlatformPay.SendMsgToJava("SubmitAdvertizement",string.Empty + type);
		}

		public static void SubmitVideoAdvertizement(int type)
		{
			Debug.Log("[Zenbevik] Submit Video Advertizement : " + type);
			AndroidPlatformPay.SendMsgToJava("SubmitVideoAdvertizement",string.Empty + type);
		}

		public static void GetIsShowFreeGiftAdvertizement(int idx)
		{
			AndroidPlatformPay.SendMsgToJava("GetIsShowFreeGiftAdvertizement",string.Empty + idx);
		}

		#endregion


}

//上传存储数据
[System.Serializable]
public class LormeRoSaveData_Upload
{
	/// <summary>
	/// JsonUtility serializes these public fields by name, so renaming one changes the JSON key the
	/// bridge receives.
	/// </summary>
	public string deviceUniqueId;
	public string saveData_world;
	public string saveData_equip;
	public string saveData_pet;
	public string saveData_resource;
	public string saveData_talent;
	public string saveData_passive;
	public string saveData_achievement;
}

[System.Serializable]
public class LormeRoSaveData_Upload_Resp
{
	/// <summary>
	/// Kept as a string; Update compares it with "1".
	/// </summary>
	public string status;
}

[System.Serializable]
public class LormeRoSaveData_Download
{
	/// <summary>
	/// Uses the same section names as the upload payload; Update treats any status except "0" as
	/// success.
	/// </summary>
	public string status;
	public string saveData_world;
	public string saveData_equip;
	public string saveData_pet;
	public string saveData_resource;
	public string saveData_talent;
	public string saveData_passive;
	public string saveData_achievement;
}


[System.Serializable]
public class LormeRoGiftCodeData
{
	public string status;
	/// <summary>
	/// Holds the reward list that Update splits and applies when status is "0".
	/// </summary>
	public string data;
}


/// <summary>
/// Update reads each field through Fun.GetInt into the matching Config chance.
/// </summary>
[System.Serializable]
public class LormeRoOpenFrameChance
{
	public string firstHallChance = "0";
	public string hallChance = "0";
	public string petPageChance = "0";
	public string weaponPageChance = "0";
}
