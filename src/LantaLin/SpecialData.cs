/*
 * Collects shared constants for the game: three static readonly strings for game and ad settings,
 * and enums that name sounds, currencies, reasons, resources, achievements, ad zones, fish and
 * tutorial steps. Nothing here holds state or runs logic. Every enum except Sound.Category gives
 * each member an explicit number, so those numbers decide each member's integer value, not the
 * member order. The three sound enums use separate numeric ranges, so a value from one never
 * equals a value from another.
 */
using UnityEngine;

namespace LantaLin
{
    public class SpecialData
    {
        /// <summary>
        /// These are static readonly fields, not const. They are set once when the class is
        /// initialized, and they are not copied into other assemblies at compile time.
        /// </summary>
        public static readonly string keyGame = "YOUR_GAME_KEY";
        public static readonly string ads = "[{|name|:|Main|,|key|:|YOUR_ADS_ZONE_ID|}]";
        public static readonly string keyAds = "YOUR_ADS_KEY";


        /// <summary>
        /// Groups the sound enums. Category has one member for each nested enum below it, with the
        /// matching names Sfx, Music and Dialogs.
        /// </summary>
        public class Sound
        {
            /// <summary>
            /// Category takes the default values Sfx 0, Music 1 and Dialogs 2, unlike the other
            /// enums here, which are numbered explicitly.
            /// </summary>
            public enum Category
            {
                Sfx,
                Music,
                Dialogs
            }

            /// <summary>
            /// Dialog ids run from 2000 to 2064 with no gaps. Seventeen staff and soldier lines
            /// come first (2000 to 2016). The passengers follow in blocks of six consecutive ids:
            /// Hi, Accept, Reject, StayRedSituation, EscapeRedSituation, AngryAndLeftSttion.
            /// </summary>
            public enum Dialogs
            {
                MainPolice_Hi = 2000,
                MainPolice_AcceptPersonAndPlaque = 2001,
                MainPolice_RejectPersonAndPlaque = 2002,
                MainPolice_CallSpecialGaurd = 2003,
                MainPolice_CallPliceMachine = 2004,

                InquirySoldier_Accept = 2005,
                InquirtSoldier_Reject = 2006,

                CheckTrunkSoldier_Accept = 2007,
                CheckTrunkSoldier_Reject = 2008,

                DogBySoldier_Accept = 2009,
                DogBySoldier_Reject = 2010,

                GateSoldier_WakeUp = 2011,
                GateSoldier_Sleep = 2012,

                SpecialGaurd_CorrectDiagnosis = 2013,
                SpecialGaurd_WrongDignosis = 2014,

                PoliceCar_FararMotaham = 2015,
                PoliceCar_BazdashtMotaham = 2016,

                /// <summary>
                /// Passenger blocks start at 2017 and step by 6. Man passenger n begins at 2017 + 6
                /// × (n − 1) and woman passenger n at 2047 + 6 × (n − 1). For example,
                /// ManPassanger_03_Reject is 2029 + 2 = 2031.
                /// </summary>
                ManPassanger_01_Hi = 2017,
                ManPassanger_01_Accept = 2018,
                ManPassanger_01_Reject = 2019,
                ManPassanger_01_StayRedSituation = 2020,
                ManPassanger_01_EscapeRedSituation = 2021,
                ManPassanger_01_AngryAndLeftSttion = 2022,

                ManPassanger_02_Hi = 2023,
                ManPassanger_02_Accept = 2024,
                ManPassanger_02_Reject = 2025,
                ManPassanger_02_StayRedSituation = 2026,
                ManPassanger_02_EscapeRedSituation = 2027,
                ManPassanger_02_AngryAndLeftSttion = 2028,

                ManPassanger_03_Hi = 2029,
                ManPassanger_03_Accept = 2030,
                ManPassanger_03_Reject = 2031,
                ManPassanger_03_StayRedSituation = 2032,
                ManPassanger_03_EscapeRedSituation = 2033,
                ManPassanger_03_AngryAndLeftSttion = 2034,

                ManPassanger_04_Hi = 2035,
                ManPassanger_04_Accept = 2036,
                ManPassanger_04_Reject = 2037,
                ManPassanger_04_StayRedSituation = 2038,
                ManPassanger_04_EscapeRedSituation = 2039,
                ManPassanger_04_AngryAndLeftSttion = 2040,

                ManPassanger_05_Hi = 2041,
                ManPassanger_05_Accept = 2042,
                ManPassanger_05_Reject = 2043,
                ManPassanger_05_StayRedSituation = 2044,
                ManPassanger_05_EscapeRedSituation = 2045,
                ManPassanger_05_AngryAndLeftSttion = 2046,

                WomanPassanger_01_Hi = 2047,
                WomanPassanger_01_Accept = 2048,
                WomanPassanger_01_Reject = 2049,
                WomanPassanger_01_StayRedSituation = 2050,
                WomanPassanger_01_EscapeRedSituation = 2051,
                WomanPassanger_01_AngryAndLeftSttion = 2052,

                WomanPassanger_02_Hi = 2053,
                WomanPassanger_02_Accept = 2054,
                WomanPassanger_02_Reject = 2055,
                WomanPassanger_02_StayRedSituation = 2056,
                WomanPassanger_02_EscapeRedSituation = 2057,
                WomanPassanger_02_AngryAndLeftSttion = 2058,

                WomanPassanger_03_Hi = 2059,
                WomanPassanger_03_Accept = 2060,
                WomanPassanger_03_Reject = 2061,
                WomanPassanger_03_StayRedSituation = 2062,
                WomanPassanger_03_EscapeRedSituation = 2063,
                WomanPassanger_03_AngryAndLeftSttion = 2064        
            }

            /// <summary>
            /// Music ids start at 1000, which keeps them apart from the Sfx ids from 0 and the
            /// dialog ids from 2000.
            /// </summary>
            public enum Music
            {
                GamePlay = 1000,
                Menu = 1001
            }

            /// <summary>
            /// Sfx ids run consecutively from 0 to 28, so a new effect needs an unused number or it
            /// would equal an existing member.
            /// </summary>
            public enum Sfx
            {
                Click = 0,
                Jump = 1,
                Clock = 2,
                PowerUp_Seller = 3,
                OpenBin = 4,
                Win = 5,
                Lose = 6,
                Ui_Elements = 7,
                Computer = 8,
                Car = 9,
                Tutorial_ActiveCube = 10,
                ComingDownGlass = 11,
                
                ClickExtraTimePowerUp = 12,
                ClickExtraUnitPowerUp = 13,
                ClickAgainPowerUp = 14,
                ClickDeronPowerUp = 15,
                DoingObvirexPowerup = 16,
                ActiveAndDeactiveObvirexPowerup = 17,
                Upgrade = 18,
                PlayMusicPowerup = 19,
                BuyItemWhitGem = 20,
                GetReward = 21,
                AcceptUnit = 22,
                RejectUnit = 23,
                MovePoliceCar = 24,
                LeaveUnit = 25,
                ActivePoliceCar = 26,
                ActiveUnit = 27,
                ClickButton = 28
            }
        }

        /// <summary>
        /// Gem is 0 and Coin is 1, boosters take 2 to 5, and power ups take 6 to 12. Further items
        /// follow at 13 to 19, including PowerUpAgain at 18 and VipPerson at 19.
        /// </summary>
        public enum NameCurrency
        {
            Gem = 0,
            Coin = 1,

            //Booster
            BoosterKeepingGateSoldierAwake = 2,
            BoosterGiveMoreCoin = 3,            
            BoosterSpecialInspection = 4,
            BoosterClosedRoad = 5,

            //Power up
            PowerUpIdentityCardMaching = 6,
            PowerUpCarCardMatching = 7,
            PowerUpObvirexRobot = 8,
            PowerUpMusician = 9,
            PowerUpSeller = 10,
            PowerUpExtraUnit = 11,
            PowerUpExtraTime = 12,
            Key = 13,
            UnLimitedEnergy = 14,
            Eskenas = 15,
            Energy = 16,
            Video = 17,
            PowerUpAgain=18,
            VipPerson=19
        }
        public enum Reason
        {
            Ads = 0,
            IAP = 1
        }


        /// <summary>
        /// Resource members are numbered 0 to 10, in order.
        /// </summary>
        public enum Resource
        {
            Food_Capecity = 0,
            Food_Count_Make = 1,
            Food_Count_Passive = 2,
            Food_Time_NeedTOMake = 3,
            Food_Count_Make_Hold = 4,
            Food_Index_Food = 5,
            Boat_Count = 6,
            Boat_Index = 7,
            Fish_Index = 8,
            Fish_Coefficient = 9,
            Boat_Extra_Capexity = 10,

        }


        /// <summary>
        /// Achivment members are numbered 0 to 8, in order.
        /// </summary>
        public enum Achivment
        {
            Bubble = 0,
            Coin = 1,
            CountBuyer = 2,
            FishMake = 3,
            Gem = 4,
            Level = 5,
            UnlockFish = 6,
            UpgradeFish = 7,
            Video = 8,
        }


        /// <summary>
        /// Ads has a single member, Main, with value 0.
        /// </summary>
        public enum Ads
        {
            Main = 0,
        }

        /// <summary>
        /// Fish_01 is 0, so each member's value is its number minus one; for example, Fish_09 is 8.
        /// </summary>
        public enum Fish
        {
            Fish_01 = 0,
            Fish_02 = 1,
            Fish_03 = 2,
            Fish_04 = 3,
            Fish_05 = 4,
            Fish_06 = 5,
            Fish_07 = 6,
            Fish_08 = 7,
            Fish_09 = 8
        }

        /// <summary>
        /// Tutorial steps are numbered 0 to 6, in order.
        /// </summary>
        public enum Toturials
        {
            OpenFish = 0,
            BuyFish = 1,
            CloseFish = 2,
            FeedFish = 3,
            UseTor = 4,
            SellFish = 5,
            ShowAchivment = 6
        }
    }
}
