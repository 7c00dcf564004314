/*
 * Coordinates a Photon room. One persistent instance carries PunRPC calls that restart a run, wait
 * until every player has loaded a map, and move the group on when all players stand in one leave
 * zone. Other calls spawn or resolve chests, loot, single items and portals. RPCs named with
 * Master_ keep tallies on the receiving instance and broadcast to PhotonTargets.All once a tally
 * reaches PhotonNetwork.playerList.Length. After the move-out, OnPlayerMoveOutFinished either
 * enters the treasure zone or calls OnLoadNewLevel. OnLoadNewLevel advances the level list,
 * records progress and broadcasts the next scene, or victory after the last theme.
 * OnSaveAllCombatResult folds the run's unlocks, inventory and soul into saved data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MultiPlay_Logic : Photon.MonoBehaviour {
		
		/// <summary>
		/// Set in Awake. Because of DontDestroyOnLoad the object survives scene loads, and any
		/// later Awake overwrites this reference.
		/// </summary>
		public static MultiPlay_Logic instance;
		/// <summary>
		/// Counts Master_OnLoadedMap calls since the last reset; OnStartMultiPlay and
		/// OnAllPlayerLoadedMap reset it.
		/// </summary>
		int loadedCount = 0;
		/// <summary>
		/// Maps a leave-zone index to enter calls minus leave calls. It is cleared when all players
		/// have loaded a map.
		/// </summary>
		Dictionary<int ,int> leaveZoneDic = new Dictionary<int, int>();
		#region Init
		void Awake()
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
		
		[PunRPC]
		public void OnStartMultiPlay()
		{
			// Deletes the combat field save before restarting. OnSaveAllCombatResult removes the
			// same file at the end of a run.
			if(System.IO.File.Exists(Config.RuntimeData_PersistentPath + "combatFieldSaveData.txt"))
			{
				System.IO.File.Delete(Config.RuntimeData_PersistentPath + "combatFieldSaveData.txt");
			}
			GameStarter.instance.RestartGame(true,false);
			loadedCount = 0;
		}
		
		[PunRPC]
		public void Master_OnLoadedMap(string sceneName)
		{
			loadedCount ++;
			// With three players, the third call makes loadedCount 3, which meets
			// playerList.Length and broadcasts. Using >= also lets a count above a shrunken player
			// list trigger.
			if(loadedCount >= PhotonNetwork.playerList.Length)
			{
				photonView.RPC("OnAllPlayerLoadedMap",PhotonTargets.All);
			}
		}
		
		[PunRPC]
		public void OnAllPlayerLoadedMap()
		{
			GameStarter.instance.OnAllPlayerLoadedLevel();
			// Clearing the tallies here starts each map with nobody counted in any leave zone.
			leaveZoneDic.Clear();
			loadedCount = 0;
		}
		#endregion
		
		#region MoveToNextLevel
		
		[PunRPC]
		public void Master_OnPlayerMoveIntoLeaveZone(int leaveZoneIdx)
		{
			Debug.Log("move in leave zone");
			if(leaveZoneDic.ContainsKey(leaveZoneIdx))
			{
				// Tallies enter calls per index. With two players, two enters on index 1 give 2,
				// which reaches the player count and broadcasts OnPlayerMoveOut.
				leaveZoneDic[leaveZoneIdx] += 1;
			}
			else
			{
				leaveZoneDic.Add(leaveZoneIdx,1);
			}
			
			if(leaveZoneDic[leaveZoneIdx] >= PhotonNetwork.playerList.Length)
			{
				photonView.RPC("OnPlayerMoveOut",PhotonTargets.All);
			}
		}
		
		[PunRPC]
		public void Master_OnPlayerLeaveLeaveZone(int leaveZoneIdx)
		{
			if(leaveZoneDic.ContainsKey(leaveZoneIdx))
			{
				// Leaving an index that was never entered is ignored, and the tally never drops
				// below 0.
				leaveZoneDic[leaveZoneIdx] =  Mathf.Max(leaveZoneDic[leaveZoneIdx] - 1, 0);
			}
		}
		
		
		[PunRPC]
		public void OnPlayerMoveOut()
		{
			CombatFieldInfo.instance.mainPlayer.OnPlayerMoveOut();
		}
		
		public void OnPlayerMoveOutFinished(CombatField_ZoneItem_Leave leaveZone)
		{
			// Only E_NextZone exits load a new level; every other leave type sends all clients
			// into the treasure zone.
			if(leaveZone.leaveType == CombatField_ZoneItem_Leave.ENUM_LeaveType.E_NextZone)
			{
				CombatFieldInfo.instance.curZone.ZoneDispose();
				// Also disposes the pre-built next zones of the current zone's E_NextZone exits,
				// skipping exits that have none.
				for(int i = 0 ; i < CombatFieldInfo.instance.curZone.zoneData.leaveZoneList.Count ; i++)
				{
					if(CombatFieldInfo.instance.curZone.zoneData.leaveZoneList[i].leaveType == CombatField_ZoneItem_Leave.ENUM_LeaveType.E_NextZone)
					{
						if(CombatFieldInfo.instance.curZone.zoneData.leaveZoneList[i].nextZone != null)
						{
							CombatFieldInfo.instance.curZone.zoneData.leaveZoneList[i].nextZone.ZoneDispose();
						}
					}
				}
				OnLoadNewLevel();
			}
			else
			{
				photonView.RPC("OnPlayerMoveInTreausreZone",PhotonTargets.All);
			}
		}
		
		public void OnLoadNewLevel()
		{
			// Daily mission data is saved and curLevel advanced first, even when the run ends
			// below.
			RuntimeDataManager.dailyMissionData.SaveData();
			RuntimeDataManager.combatFieldData.curLevel ++;
			
			bool isNewLevelAdded = false;
			// A curlevelIdx at or past levelList.Count means every scene of the current list has
			// been started.
			if(GameStarter.instance.curlevelIdx >= GameStarter.instance.levelList.Count)
			{
				//new map
				if(RuntimeDataManager.combatFieldData.combatFieldType == EnumDefine.ENUM_CombatFieldType.E_ElevatorRoom)
				{
					//elevator
					//Achievement
					for(int i = 0 ; i < StaticDataManager.achievementLib.achievementList.Length ; i++)
					{
						if(StaticDataManager.achievementLib.achievementList[i].achievementType == EnumDefine.ENUM_AchievementType.E_FinishSceneCnt)
						{
							// param1 holds difficulty, then theme id. Only the first achievement
							// matching both the current difficulty and curScenePrefixIdx is
							// unlocked before the loop stops.
							string[] param1 = DataUtils.SplitStringToStringList(StaticDataManager.achievementLib.achievementList[i].param1);
							EnumDefine.ENUM_Difficuty difficulty = (EnumDefine.ENUM_Difficuty)System.Enum.Parse(typeof(EnumDefine.ENUM_Difficuty),param1[0]);
							if(difficulty == RuntimeDataManager.worldData.curDifficuty)
							{
								int themeId = Fun.GetInt(param1[1]);
								if(themeId == RuntimeDataManager.combatFieldData.curScenePrefixIdx)
								{
									RuntimeDataManager.achievementData.UnlockAchievement(StaticDataManager.achievementLib.achievementList[i].achievementId,true);
									break;
								}
							}
						}
					}
					//Daily Mission
					for(int i = 0 ; i < RuntimeDataManager.dailyMissionData.dailyMissionList.Length ; i++)
					{
						// Only non-null, unfinished missions count. The first E_FinishScene
						// mission matching difficulty and theme gets one count.
						if(RuntimeDataManager.dailyMissionData.dailyMissionList[i] != null && !RuntimeDataManager.dailyMissionData.dailyMissionList[i].isFinished)
						{
							StaticData_DailyMissionItem data = RuntimeDataManager.dailyMissionData.dailyMissionList[i].GetDailyMissionData();
							if(data.dailyMissionType == EnumDefine.ENUM_DailyMissionType.E_FinishScene)
							{
								//check the difficulty
								EnumDefine.ENUM_Difficuty difficulty = (EnumDefine.ENUM_Difficuty)System.Enum.Parse(typeof(EnumDefine.ENUM_Difficuty),data.param1List[0] );
								if(RuntimeDataManager.worldData.curDifficuty == difficulty)
								{
									//check the theme
									int themeId = Fun.GetInt(data.param1List[1]);
									if(RuntimeDataManager.combatFieldData.curScenePrefixIdx == themeId)
									{
										RuntimeDataManager.dailyMissionData.dailyMissionList[i].AddCount(1);
										break;
									}
								}
							}
						}
					}
					// curScenePrefixIdx is treated as 1-based: a value of 1 reads themeList[0].
					EnumDefine.ENUM_SceneThemeType curSceneTheme = RuntimeDataManager.combatFieldData.themeList[RuntimeDataManager.combatFieldData.curScenePrefixIdx-1];
					TalkingDataUtils.SendData_CombatFinished(curSceneTheme.ToString());
					// With three themes, an index of 3 finishes the game, while 2 resets the level
					// list for the next list of scenes.
					if(RuntimeDataManager.combatFieldData.curScenePrefixIdx >= RuntimeDataManager.combatFieldData.themeList.Count)
					{
						// Setting isNewLevelAdded to true here makes the block below skip loading
						// another scene.
						isNewLevelAdded = true;
						photonView.RPC("OnGameFinished",PhotonTargets.All);
					}
					else
					{
						GameStarter.instance.ResetLevelList();
					}
				}
				else
				{
					//hall , tutorial,etc
					GameStarter.instance.ResetLevelList();
				}
			}
			
			Debug.LogFormat("Scene Theme Id : {0} ::  scene Id : {1}",RuntimeDataManager.combatFieldData.curScenePrefixIdx , GameStarter.instance.curlevelIdx);
			if(!isNewLevelAdded)
			{
				// Only offline mode writes the combat field save at this point.
				if(PhotonNetwork.offlineMode)
				{
					RuntimeDataManager.SaveCurrentCombatFieldData();
				}
                
				// Reads the scene at the current index and then advances it, so curlevelIdx
				// afterwards counts scenes already started; a value of 1 marks the first scene of
				// a list.
				StaticData_SceneItem sceneData =  StaticDataManager.sceneLib.GetSceneDataById(GameStarter.instance.levelList[GameStarter.instance.curlevelIdx]);
				GameStarter.instance.curlevelIdx ++;
				string treasurePath = string.Empty;
				if(sceneData.exitCount > 1)
				{
					// Int Random.Range excludes its maximum, so the index is valid for any
					// non-empty list. For an empty list it returns 0 and the guard leaves
					// treasurePath empty. The chosen treasure scene is removed so this list cannot
					// offer it again.
					int newTreasureIdx = Random.Range(0, GameStarter.instance.levelTreasureList.Count);
					if(newTreasureIdx < GameStarter.instance.levelTreasureList.Count)
					{
						treasurePath = StaticDataManager.sceneLib.GetSceneDataById(GameStarter.instance.levelTreasureList[newTreasureIdx]).scenePath;
						GameStarter.instance.levelTreasureList.RemoveAt(newTreasureIdx);
					}
				}

				if(RuntimeDataManager.combatFieldData.combatFieldType == EnumDefine.ENUM_CombatFieldType.E_ElevatorRoom)
				{
					EnumDefine.ENUM_SceneThemeType curSceneTheme = RuntimeDataManager.combatFieldData.themeList[RuntimeDataManager.combatFieldData.curScenePrefixIdx-1];
					if(GameStarter.instance.curlevelIdx == 1)
					{
						TalkingDataUtils.SendData_StartCombat(curSceneTheme.ToString());
					}
				}

				// For these two scene ids, the run's results are saved as a win before the scene
				// is sent.
				if(sceneData.sceneId == 998001 || sceneData.sceneId == 998002)
				{
					OnSaveAllCombatResult(true);
				}


				// Every client, this one included, receives both paths; treasurePath is empty when
				// no treasure was chosen.
				photonView.RPC("OnStartLoadNewScene",PhotonTargets.All,sceneData.scenePath,treasurePath);
			}
			
		}
		
		
		/// <summary>
		/// Merges the run into persistent data. The weapon achievement and SetIsFinished apply only
		/// on a win; unlocks, resources, soul and saving apply either way.
		/// </summary>
		public void OnSaveAllCombatResult(bool isWin)
		{
			//Achievement
			if(isWin)
			{
				if(RuntimeDataManager.combatFieldData.combatFieldType == EnumDefine.ENUM_CombatFieldType.E_ElevatorRoom)
				{
					for(int i = 0 ; i < StaticDataManager.achievementLib.achievementList.Length ; i++)
					{
						if(StaticDataManager.achievementLib.achievementList[i].achievementType == EnumDefine.ENUM_AchievementType.E_WeaponFinishGame)
						{
							// param1 holds difficulty, then weapon type. The first achievement
							// matching the current difficulty and the main player's weapon type is
							// unlocked.
							string[] param1 = DataUtils.SplitStringToStringList(StaticDataManager.achievementLib.achievementList[i].param1);
							EnumDefine.ENUM_Difficuty difficulty = (EnumDefine.ENUM_Difficuty)System.Enum.Parse(typeof(EnumDefine.ENUM_Difficuty),param1[0]);
							if(difficulty == RuntimeDataManager.worldData.curDifficuty)
							{
								EnumDefine.ENUM_EquipType weaponType = (EnumDefine.ENUM_EquipType)System.Enum.Parse(typeof(EnumDefine.ENUM_EquipType),param1[1]);
								if(weaponType == CombatFieldInfo.instance.mainPlayer.equipManager.weaponData.equipType)
								{
									RuntimeDataManager.achievementData.UnlockAchievement(StaticDataManager.achievementLib.achievementList[i].achievementId,true);
									break;
								}
							}
						}
					}
				}
			}

			if(RuntimeDataManager.combatFieldData.combatFieldType == EnumDefine.ENUM_CombatFieldType.E_ElevatorRoom)
			{
				TalkingDataUtils.SendData_AddSoul_Combat(RuntimeDataManager.combatFieldData.curLevel, RuntimeDataManager.combatFieldData.mainPlayerGetSoul);
			}

			//unlock new equip weapon
			for(int i = 0 ; i < RuntimeDataManager.combatFieldData.unlockedEquipList.Count ; i++)
			{
				// Each unlock list is applied in full and then saved once.
				RuntimeDataManager.equipData.UnlockEquip(RuntimeDataManager.combatFieldData.unlockedEquipList[i]);
			}
			RuntimeDataManager.equipData.SaveData();
			//unlock new passive
			for(int i = 0 ; i < RuntimeDataManager.combatFieldData.unlockedPassiveList.Count ; i++)
			{
				RuntimeDataManager.passiveData.UnlockPassive(RuntimeDataManager.combatFieldData.unlockedPassiveList[i]);
			}
			RuntimeDataManager.passiveData.SaveData();
			//add resource
			List<Vec2> itemIdList = new List<Vec2>();
			foreach(KeyValuePair<int,int> kv in CombatFieldInfo.instance.mainPlayer.inventory.inventoryDic)
			{
				// Each inventory entry becomes a Vec2 of item id and count; key 7 with value 4
				// becomes (7,4).
				itemIdList.Add(new Vec2(kv.Key , kv.Value));
			}
			RuntimeDataManager.resouceItemData.AddResource(itemIdList);

			//save data
			RuntimeDataManager.worldData.SetCurSoul(CombatFieldInfo.instance.mainPlayer.soul , false);
			if(isWin)
			{
				RuntimeDataManager.worldData.SetIsFinished();
			}
			if(RuntimeDataManager.combatFieldData.combatFieldType == EnumDefine.ENUM_CombatFieldType.E_ElevatorRoom)
			{
				RuntimeDataManager.worldData.UpdateKDData(RuntimeDataManager.combatFieldData.kdData);
			}
			// Saved after soul, finish state and KD data are set, so the save includes them.
			RuntimeDataManager.worldData.SaveRuntimeData();
			RuntimeDataManager.UpdateUserData(false,true,false,true,false,false,false,false);

			if(System.IO.File.Exists(Config.RuntimeData_PersistentPath + "combatFieldSaveData.txt"))
			{
				System.IO.File.Delete(Config.RuntimeData_PersistentPath + "combatFieldSaveData.txt");
			}
		}
		
		[PunRPC]
		public void OnGameFinished()
		{
			UIManager.instance.combatfieldPanel.ShowVictoryPanel();
		}
		
		[PunRPC]
		public void OnPlayerMoveInTreausreZone()
		{
			CombatFieldInfo.instance.mainPlayer.OnMoveInTreausreZone();
		}
		
		[PunRPC]
		public void OnStartLoadNewScene(string newZone , string newTreasure)
		{
			GameStarter.instance.LoadNewZone(newZone,newTreasure);
		}
		#endregion
		
		#region Action
		
		[PunRPC]
		public void OnOpenChest(int actObjPhotonId)
		{
			// Returns quietly if the view id no longer resolves. Otherwise the master-side open
			// runs here, and ClientOpenChest goes to every other client.
			PhotonView actGameObjView = PhotonView.Find(actObjPhotonId);
			if(actGameObjView == null)
			{
				return;
			}
			ActiveObject_Chest chestCtrl = actGameObjView.GetComponent<ActiveObject_Chest>();
			chestCtrl.MasterOpenChest();
			chestCtrl.photonView.RPC("ClientOpenChest",PhotonTargets.Others);
		}
		
		[PunRPC]
		public void OnActiveSingleItem(int roleViewId,int singleItemViewId, int disCount)
		{
			// Both the role and the item must still resolve by view id; otherwise the activation
			// is dropped.
			PhotonView roleGameObjView = PhotonView.Find(roleViewId);
			if(roleGameObjView == null)
			{
				return;
			}
			PhotonView singleItemGameObjView = PhotonView.Find(singleItemViewId);
			if(singleItemGameObjView == null)
			{
				return;
			}
			CombatRole_Player roleCtrl = roleGameObjView.GetComponent<CombatRole_Player>();
			ActiveObject_SingleItem itemCtrl = singleItemGameObjView.GetComponent<ActiveObject_SingleItem>();
			Debug.Log("Active Single Item !!!");
			CombatFieldUtils.ActiveLootItemForRole(roleCtrl,itemCtrl.itemData,itemCtrl.param,"0");
			itemCtrl.photonView.RPC("Dispose",PhotonTargets.All);
		}
		
		
		[PunRPC]
		public void OnPickUpLoot(int actorId,int rolePhotonId , int lootPhotonId)
		{
			PhotonView roleGameObjView = PhotonView.Find(rolePhotonId);
			if(roleGameObjView == null)
			{
				return;
			}
			PhotonView lootGameObjView = PhotonView.Find(lootPhotonId);
			if(lootGameObjView == null)
			{
				return;
			}
			// The actor must still be found by PhotonPlayer.Find, or the pickup is dropped.
			PhotonPlayer mPlayer = PhotonPlayer.Find(actorId);
			if(mPlayer == null)
			{
				return;	
			}
			CombatRole_Player roleCtrl = roleGameObjView.GetComponent<CombatRole_Player>();
			LootItem lootItemCtrl = lootGameObjView.GetComponent<LootItem>();
			// Static loot data is found by the item's id. Equipment also passes its enchant and
			// its last skill time as a string, while other loot passes empty strings.
			StaticData_LootItem lootData = StaticDataManager.lootItemLib.GetLootItemById(lootItemCtrl.itemData.itemId);

			if(lootItemCtrl.itemData.itemType == EnumDefine.ENUM_ItemType.E_EquipWPN || lootItemCtrl.itemData.itemType == EnumDefine.ENUM_ItemType.E_EquipArmor)
			{
				LootItem_Equipment mLootItem = lootGameObjView.GetComponent<LootItem_Equipment>();
				CombatFieldUtils.ActiveLootItemForRole(roleCtrl,lootData ,mLootItem.enchant, string.Empty + mLootItem.lastSkillTime);
			}
			else 
			{
    			CombatFieldUtils.ActiveLootItemForRole(roleCtrl,lootData , string.Empty, string.Empty);
			}
			lootItemCtrl.photonView.RPC("Dispose",PhotonTargets.All);
		}
		
		[PunRPC]
		public void OnSpawnLootEquipment(int lootId,Vector3 spawnPos,string enchant,float lastSkillTime)
		{
			StaticData_LootItem lootData = StaticDataManager.lootItemLib.GetLootItemById(lootId);
			CombatFieldInfo.instance.AddLootEquipment(lootData,spawnPos,enchant , lastSkillTime);
		}
		
		[PunRPC]
		public void ShowBubbleTextForRole(int roleViewId,string text)
		{
			PhotonView roleGameObjView = PhotonView.Find(roleViewId);
			if(roleGameObjView == null)
			{
				return;
			}
			CombatRole roleCtrl = roleGameObjView.GetComponent<CombatRole>();
			UIManager.instance.combatfieldPanel.bubbleConversationManager.AddBubbleForRole(roleCtrl,text,500,2.0f);
		}
		
		[PunRPC]
		public void SpawnChest(int chestType,Vector2 spawnPos)
		{
			string chestPrefabPath = "AcitveObject/ActiveObject_Chest_01";
			if(chestType == 99)
			{
				//gold chest
				chestPrefabPath = "AcitveObject/ActiveObject_Chest_02";
			}
			if(chestType == 0)//enemy drop chest , offset the position
			{
				//Guard chest spawn position to prevent fall into a wall
				Vector2 offsetDir = spawnPos - CombatFieldInfo.instance.mainPlayer.positionV2;
				offsetDir.Normalize();
				Vector2 testPos = CombatFieldInfo.instance.mainPlayer.positionV2 + offsetDir * Random.Range(2.0f,3.0f);
				if(CombatFieldInfo.instance.curZone.IsActiveAtPos(testPos,false))
				{
					spawnPos = testPos;
				}
			}
			// z copies y, as in every spawn in this class.
			GameObject newGO = PhotonNetwork.Instantiate(chestPrefabPath,new Vector3(spawnPos.x,spawnPos.y,spawnPos.y),Quaternion.identity,0);
			ActiveObject_Chest chestCtrl = newGO.GetComponent<ActiveObject_Chest>();
			chestCtrl.photonView.RPC("InitSceneChestNetwork",PhotonTargets.All,chestType);

			if(chestType == 0 && RuntimeDataManager.combatFieldData.combatFieldType == EnumDefine.ENUM_CombatFieldType.E_ElevatorRoom)
			{
				//random double treasure chest
				if(Random.Range(0,100) < CombatFieldInfo.instance.mainPlayer.doubleChest)
				{
					StartCoroutine(DelaySpawn2ndChest(spawnPos));
				}
			}
		}

		/// <summary>
		/// Waits 0.3 seconds, then spawns a type-0 chest offset by up to 1 unit on each axis from
		/// the first.
		/// </summary>
		IEnumerator DelaySpawn2ndChest(Vector2 spawnPos)
		{
			yield return new WaitForSeconds(0.3f);
			spawnPos += new Vector2(Random.Range(-1f,1f),Random.Range(-1f,1f));
			GameObject newGO = PhotonNetwork.Instantiate("AcitveObject/ActiveObject_Chest_01",new Vector3(spawnPos.x,spawnPos.y,spawnPos.y),Quaternion.identity,0);
			ActiveObject_Chest chestCtrl = newGO.GetComponent<ActiveObject_Chest>();
			chestCtrl.photonView.RPC("InitSceneChestNetwork",PhotonTargets.All,0);	//treasure chest
		}
		
		[PunRPC]
		public void SpawnSingleItem(bool isNeedBuy, bool isGoldPrice, int adjustLevel , string randomStr , Vector2 spawnPos , bool isAd)
		{
			// After the network instantiate, three RPCs go to all clients in order: data first,
			// then InitObject, then the spawn animation.
			GameObject newGO = PhotonNetwork.Instantiate("AcitveObject/ActiveObject_SingleItem",new Vector3(spawnPos.x,spawnPos.y,spawnPos.y),Quaternion.identity,0);
			ActiveObject_SingleItem singleItem = newGO.GetComponent<ActiveObject_SingleItem>();
			singleItem.photonView.RPC("SetSingleItemData",PhotonTargets.All,isNeedBuy,isGoldPrice , adjustLevel,randomStr , isAd,0);
			singleItem.photonView.RPC("InitObject",PhotonTargets.All);
			singleItem.photonView.RPC("PlaySpawnAnimation",PhotonTargets.All);
		}
		
		[PunRPC]
		public void SpawnPortal(Vector2 spawnPos)
		{
			GameObject newGO = PhotonNetwork.Instantiate("AcitveObject/activeObject_portal",new Vector3(spawnPos.x,spawnPos.y,spawnPos.y),Quaternion.identity,0);
			ActiveObject_Transporter trans = newGO.GetComponent<ActiveObject_Transporter>();
			trans.photonView.RPC("InitObject",PhotonTargets.All);
		}
		#endregion
		
		#region Interface
		
		[PunRPC]
		public void ShowBossUI(int bossId)
		{
			// Looks up the boss's static role data by id, so every receiving client shows the same
			// boss UI.
			StaticData_RoleItem bossRoleData = StaticDataManager.roleLib.GetRoleItemById(bossId);
			UIManager.instance.ShowUI_ShowBoss(bossRoleData);
		}
		#endregion
		
		[PunRPC]
		public void OnNetwork_PlayAudio(string resPath)
		{
			SoundCue.PlayPrefabAndDestroy(resPath);
		}

		[PunRPC]
		public void OnNetwork_PlayScaleTime(float value , float duration)
		{
			TimeManager.SetTimeScale(value,duration);
		}
}
