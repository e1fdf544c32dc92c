/*
 * Builds the ordered main quest line used for QuestChainType.GeneralMain. The steps run from
 * placing the first lab and toilet, through reputation, props, curing patients and sending
 * packages, to building the later specialist rooms. Each call creates new QuestDefinition objects.
 * The QuestChain constructor then numbers them by list position.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestChainsDefMain
{
    public QuestChainsDefMain() { }


	/// <summary>
	/// The order of this list is the quest order. The GeneralMain chain is ordered, and QuestIndex
	/// comes from position, so inserting or removing an entry shifts the index of every later
	/// quest.
	/// </summary>
	public static List<QuestDefinition> GetMainGeneralTasksChain() {
		List<QuestDefinition> GeneralTasksQuest = new List<QuestDefinition>() {
															
			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition(RoomType.Lab,1)
				},
				string.Empty,
				string.Empty
			) {
				// The first twelve quests, positions 0 to 11, all share exactly these reward
				// arguments.
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition(RoomType.Toilet,1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new ReputationGoalDefinition(15, false)
				},
				string.Empty,
				string.Empty
			) {
				// Passes false as the second argument, while the daily reputation quests pass
				// true.
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition(RoomType.StaffRoom,1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlacePropGoalDefinition(2, false, PropType.Plant, 1)
				},
				string.Empty,
				string.Empty
			) {
				// Arguments are kept in the constructor's order: 2, false, PropType.Plant and 1.
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition(RoomType.GP, 2)
				},				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition(RoomType.Reception,2)
				},				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition(RoomType.TreatmentRoom,1)
				},				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new CurePatientGoalDefinition( 10, false,  IllnessType.Flu,false,PatientClass.None)	
				},
				string.Empty,
				string.Empty
			) {
				// Unlike the daily cure quests, this one names an illness, Flu, and sets the
				// second argument to false.
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new CurePatientGoalDefinition( 5, false,  IllnessType.None,false,PatientClass.Special)	
				},				string.Empty,
				string.Empty
			) {
				// Filters by PatientClass.Special instead of by illness, using a target of 5.
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new SendItemPackageGoalDefinition(WarehouseItemType.Booster_Infusion, 10)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.XRay, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(100,250,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},


			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PurchaseBlockGoalDefinition( 2)
				},
				string.Empty,
				string.Empty
			) {
				// Position 12 is the first quest whose reward departs from the shared pattern. Its
				// second argument becomes 0, and it adds GiftBoxType.Basic with a count of 1.
				// Basic boxes also appear at positions 15, 19 and 23.
				QuestRewards = new RewardItem(1000,0,0,10,GiftBoxType.Basic,1,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.Pulmo, 1)
				},
				string.Empty,
				string.Empty
			) {
				// From here on the first reward argument rises with each quest: 500, 750, 1000,
				// 1200, 1500, 1750, 2000, 2500, 2500, 2750, 3000 and 3500. Over the same quests
				// the fourth argument rises from 5 to 35.
				QuestRewards = new RewardItem(500,0,0,5,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.Ward, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(750,0,0,10,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.Cardiologist, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(1000,0,0,10,GiftBoxType.Basic,1,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.Psychologist, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(1200,0,0,10,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.OperatingRoom, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(1500,0,0,15,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.Gastro, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(1750,0,0,15,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.Ultrasound, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(2000,0,0,20,GiftBoxType.Basic,1,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.MRI, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(2500,0,0,20,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.Ophtamology, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(2500,0,0,25,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.Dermatology, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(2750,0,0,25,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.CT, 1)
				},
				string.Empty,
				string.Empty
			) {
				QuestRewards = new RewardItem(3000,0,0,30,GiftBoxType.Basic,1,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new PlaceRoomGoalDefinition( RoomType.Laser, 1)
				},
				string.Empty,
				string.Empty
			) {
				// This is the last entry, at position 24, so GetLength on the GeneralMain chain
				// returns 25.
				QuestRewards = new RewardItem(3500,0,0,35,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},


		};


		return GeneralTasksQuest;
	}
}
