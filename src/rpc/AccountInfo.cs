/*
 * Carries an account's full state as a single protobuf-net message. It holds identity values,
 * currencies and ticket counts, storage capacities, timed dungeon counters, society and month-card
 * values, a nested VIP record and a list of shop goods. Every scalar property is marked
 * IsRequired, so it is serialised even when it holds 0 or false. Tags run from 1 to 37 with no
 * gaps and fix the wire layout. Unrecognised tags from the sender are kept in the extension object
 * and not lost.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// 帐号基本信息
/// </summary>
namespace rpc
{
    [global::ProtoBuf.ProtoContract(Name=@"AccountInfo")]
    [global::System.Serializable]
    public class AccountInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The backing fields start at .NET defaults (0, null, false). The scalar properties are
        /// required, so these defaults are still written out, and an unset count cannot be told
        /// apart on the wire from an explicit 0.
        /// </summary>
        private int _Index;
        private string _accountName;
        private long _PlayerGUID;
        private string _MainRoleName;
        private ERoleJob _Job;
        private int _Level;
        private int _Money;
        private int _GoldMoney;
        private int _FriendShip;
        private int _Vitality;
        private int _ChallengeTicket;
        private int _HonorPoint;
        private int _SocietyScore;
        private int _SweepTicket;
        private int _SocietyAdventureTimes;
        private int _DepotNum;
        private int _BagNum;
        private int _EquipClothingNum;
        private int _EquipMedicineNum;
        private int _GoldMoneyPurchased;
        private int _MysteriousDungeonID;
        private int _MysteriousEnterTimes;
        private int _MysteriousLeftTime;
        private int _MaxPetNum;
        private int _AchievementValue;
        private long _SocietyGuid;
        private int _SocietyCreateNum;
        private long _AccountGUID;
        private int _FirstRecharge;
        private int _MonthCardGiftGet;
        private int _MonthCardDue;
        private AccountVipInfo _VipInfo;
        private readonly System.Collections.Generic.List<ShopGoodsInfo> _shopGoodsInfo = new System.Collections.Generic.List<ShopGoodsInfo>();
        private int _SocietyMedal;
        private int _StarChen;
        private int _StarDebris;
        private bool _CanSignUp;
        /// <summary>
        /// protobuf-net fills this in only when it has unknown data to keep. It stays null for
        /// messages that carry only the declared tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// This is an explicit interface implementation, so it can be reached only through an
        /// IExtensible reference. It delegates to the library helper, which allocates the store
        /// only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        /// <summary>
        /// A string is written as UTF-8 behind a length prefix. An ASCII name of 4 characters costs
        /// the key byte 0x12, one length byte and 4 data bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "accountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string accountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }

        /// <summary>
        /// A long with TwosComplement is a plain varint, not ZigZag. A positive GUID below 128
        /// takes one byte, while any negative value takes the full ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "PlayerGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long PlayerGUID
        {
            get { return _PlayerGUID; }
            set { _PlayerGUID = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "MainRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MainRoleName
        {
            get { return _MainRoleName; }
            set { _MainRoleName = value; }
        }

        /// <summary>
        /// The enum is sent as its underlying integer in a varint. Renumbering ERoleJob members
        /// therefore changes what the receiver decodes for the same job.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "Job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ERoleJob Job
        {
            get { return _Job; }
            set { _Job = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// A negative int is sign-extended to 64 bits before varint encoding, so a value such as -1
        /// costs ten bytes here. This applies to every int member below as well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "GoldMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GoldMoney
        {
            get { return _GoldMoney; }
            set { _GoldMoney = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = "FriendShip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendShip
        {
            get { return _FriendShip; }
            set { _FriendShip = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = "Vitality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Vitality
        {
            get { return _Vitality; }
            set { _Vitality = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = "ChallengeTicket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ChallengeTicket
        {
            get { return _ChallengeTicket; }
            set { _ChallengeTicket = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = "HonorPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HonorPoint
        {
            get { return _HonorPoint; }
            set { _HonorPoint = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = "SocietyScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SocietyScore
        {
            get { return _SocietyScore; }
            set { _SocietyScore = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = "SweepTicket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SweepTicket
        {
            get { return _SweepTicket; }
            set { _SweepTicket = value; }
        }

        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = "SocietyAdventureTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SocietyAdventureTimes
        {
            get { return _SocietyAdventureTimes; }
            set { _SocietyAdventureTimes = value; }
        }

        /// <summary>
        /// From tag 16 upward the field key no longer fits in one byte. For example, (16 &lt;&lt;
        /// 3) | 0 = 128 needs a two-byte varint, so each of tags 16 to 37 spends one extra byte on
        /// its key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = "DepotNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DepotNum
        {
            get { return _DepotNum; }
            set { _DepotNum = value; }
        }

        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = "BagNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BagNum
        {
            get { return _BagNum; }
            set { _BagNum = value; }
        }

        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = "EquipClothingNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EquipClothingNum
        {
            get { return _EquipClothingNum; }
            set { _EquipClothingNum = value; }
        }

        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = "EquipMedicineNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EquipMedicineNum
        {
            get { return _EquipMedicineNum; }
            set { _EquipMedicineNum = value; }
        }

        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = "GoldMoneyPurchased", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GoldMoneyPurchased
        {
            get { return _GoldMoneyPurchased; }
            set { _GoldMoneyPurchased = value; }
        }

        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = "MysteriousDungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MysteriousDungeonID
        {
            get { return _MysteriousDungeonID; }
            set { _MysteriousDungeonID = value; }
        }

        /// <summary>
        /// Tags 21 to 23 are three independent required ints. Nothing in this class relates the
        /// dungeon id to its entry count or remaining time.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = "MysteriousEnterTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MysteriousEnterTimes
        {
            get { return _MysteriousEnterTimes; }
            set { _MysteriousEnterTimes = value; }
        }

        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = "MysteriousLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MysteriousLeftTime
        {
            get { return _MysteriousLeftTime; }
            set { _MysteriousLeftTime = value; }
        }

        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = "MaxPetNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaxPetNum
        {
            get { return _MaxPetNum; }
            set { _MaxPetNum = value; }
        }

        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name = "AchievementValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AchievementValue
        {
            get { return _AchievementValue; }
            set { _AchievementValue = value; }
        }

        /// <summary>
        /// This long is encoded like PlayerGUID: an unsigned varint with no ZigZag, so its size
        /// grows with the magnitude of the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name = "SocietyGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SocietyGuid
        {
            get { return _SocietyGuid; }
            set { _SocietyGuid = value; }
        }

        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name = "SocietyCreateNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SocietyCreateNum
        {
            get { return _SocietyCreateNum; }
            set { _SocietyCreateNum = value; }
        }

        /// <summary>
        /// Tag 28 holds a second long identifier, separate from PlayerGUID at tag 3. Nothing in
        /// this class ties the two values together.
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name = "AccountGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long AccountGUID
        {
            get { return _AccountGUID; }
            set { _AccountGUID = value; }
        }

        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name = "FirstRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FirstRecharge
        {
            get { return _FirstRecharge; }
            set { _FirstRecharge = value; }
        }

        [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name = "MonthCardGiftGet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MonthCardGiftGet
        {
            get { return _MonthCardGiftGet; }
            set { _MonthCardGiftGet = value; }
        }

        [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name = "MonthCardDue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MonthCardDue
        {
            get { return _MonthCardDue; }
            set { _MonthCardDue = value; }
        }

        /// <summary>
        /// The nested message is written as a length-prefixed block under tag 32, whose key is (32
        /// &lt;&lt; 3) | 2 = 258 and takes two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name = "VipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AccountVipInfo VipInfo
        {
            get { return _VipInfo; }
            set { _VipInfo = value; }
        }

        /// <summary>
        /// This list is not marked required and has no setter. An empty list emits nothing, and
        /// each ShopGoodsInfo read from the wire is appended to the existing list. An instance
        /// reused for a second read therefore accumulates entries from both reads.
        /// </summary>
        [global::ProtoBuf.ProtoMember(33, Name = "shopGoodsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<ShopGoodsInfo> shopGoodsInfo
        {
            get { return _shopGoodsInfo; }
        }
        /// <summary>
        /// There is no blank line before this attribute, but that has no effect: tag 34 continues
        /// the gapless numbering after the list at tag 33.
        /// </summary>
        [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name = "SocietyMedal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SocietyMedal
        {
            get { return _SocietyMedal; }
            set { _SocietyMedal = value; }
        }

        [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name = "StarChen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StarChen
        {
            get { return _StarChen; }
            set { _StarChen = value; }
        }

        [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name = "StarDebris", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StarDebris
        {
            get { return _StarDebris; }
            set { _StarDebris = value; }
        }

        /// <summary>
        /// A bool is sent as the varint 0 or 1. Because it is required, false is still written, as
        /// the two-byte key for tag 37 plus one zero byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name = "CanSignUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool CanSignUp
        {
            get { return _CanSignUp; }
            set { _CanSignUp = value; }
        }
    }
}
