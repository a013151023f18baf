/*
 * Loads tab-separated configuration tables for items, suits, item functions, magic properties and
 * experience potions into dictionaries on one lazily created instance, and answers lookups from
 * them. Each parse method splits its text on newlines and then tabs, treats the first line as a
 * header and builds typed objects keyed by id. Item rows are turned into template objects through
 * CreateItem(type, child), and CreateItem(id) later builds a fresh object of the same concrete
 * type and fills it from that template with Copy. A table's parse method must run before its
 * lookups, because every getter returns null for a missing key. Small data classes for function
 * entries and materials follow the factory.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using rpc;
using System.Globalization;

public class ItemFactory
{
    /// <summary>
    /// Created on first access through Instance, so every caller shares the same tables.
    /// </summary>
    static ItemFactory m_Instance;
    /// <summary>
    /// Item templates keyed by item id, replaced with a new dictionary on each ParseItemData call.
    /// </summary>
    Dictionary<int, ItemBase> m_ItemsDic = new Dictionary<int, ItemBase>();
    Dictionary<int, Suit> m_SuitsDic = new Dictionary<int, Suit>();
    Dictionary<int, ItemFunction> m_FunctionDic = new Dictionary<int, ItemFunction>();
    /// <summary>
    /// Magic properties nested by equip type, then level, then quality, so each combination holds
    /// at most one entry.
    /// </summary>
    Dictionary<eEquipType, Dictionary<int, Dictionary<eQuality, MagicProperty>>> m_MagicPropertyList = new Dictionary<eEquipType, Dictionary<int, Dictionary<eQuality, MagicProperty>>>();
    /// <summary>
    /// Unlike the item and suit tables, this one is not recreated when parsing, so a second
    /// ParseExppotionData call adds to the existing entries.
    /// </summary>
    Dictionary<int, ItemExppotion> m_ExppotionList = new Dictionary<int, ItemExppotion>();


    #region Get
    public static ItemFactory Instance
    {
        get
        {
            if (null == m_Instance)
                m_Instance = new ItemFactory();
            return m_Instance;
        }
    }
    #endregion

    #region 拆分字符串列表
    string[] ParseListString(string listStr)
    {
        // Cells that hold a list use commas, e.g. "1.5,3" gives ["1.5","3"]; a cell with no comma
        // gives a one-element array.
        return listStr.Split(',');
    }
    #endregion

    #region 获取道具数据
    public ItemBase GetItemData(int itemId)
    {
        if (m_ItemsDic.ContainsKey(itemId))
        {
            return m_ItemsDic[itemId];
        }

        return null;
    }
    #endregion

    #region 解析道具列表数据
    /// <summary>
    /// Parses the item table into templates. Columns 0–14 are shared by all items, 15–22 are read
    /// only for equipment, and 23, 25 and 28 are read for every row.
    /// </summary>
    public void ParseItemData(string tData)
    {
        string[] szFullData = tData.Split('\n');
        if (szFullData.Length <= 0)
            return;

        string[] szTitles = szFullData[0].Split('\t');
        for (int i = 0; i < szTitles.Length; ++i)
        {
            szTitles[i] = szTitles[i].Trim();
        }
        m_ItemsDic = new Dictionary<int, ItemBase>();
        for (int i = 0; i != szFullData.Length; ++i)
        {
            // Both the header and the last piece are skipped, so the text must end with a newline
            // or its final row is dropped.
            if (0 == i || szFullData.Length - 1 == i) //跳过首行
                continue;

            string[] Values = szFullData[i].Split('\t');//手游工程拉下来的数据分隔符是\t
            int id = Convert.ToInt32(Values[0]);
            // The type is the id's first digit and the child type its next two, e.g. id 2050001
            // gives type 2 and child 5; ids with fewer than three digits make Substring throw.
            eItemType itemType = (eItemType)(Convert.ToInt32(id.ToString().Substring(0, 1)));
            int childType = Convert.ToInt32(id.ToString().Substring(1, 2));

            ItemBase item = CreateItem(itemType, childType);
            item.m_Id = id;
            item.m_ItemType = itemType;
            item.m_Child = childType;
            item.m_NameId = Convert.ToInt32(Values[1]);
            item.m_DescriptionId = Convert.ToInt32(Values[2]);
            item.m_AssetName = Values[3];
            item.m_LimitLevel = Convert.ToInt32(Values[4]);
            item.m_LimitJob = Convert.ToInt32(Values[5]);
            item.m_LimitVIP = Convert.ToInt32(Values[6]);
            // "-1" marks no function and is stored as an empty string.
            item.m_Function = ("-1" == Values[7]) ? string.Empty : Values[7];
            item.m_Quality = (eQuality)Convert.ToInt32(Values[8]);
            item.m_SpaceUsage = Convert.ToInt32(Values[9]);
            // The cell is read as a byte first, so "0" is false and 1–255 are true; other values
            // throw OverflowException.
            item.m_CanSell = Convert.ToBoolean(Convert.ToByte(Values[10]));
            item.m_CurrencyType_Sell = (CurrencyType)Convert.ToInt32(Values[11]);
            item.m_SellPrice = Convert.ToInt32(Values[12]);
            item.m_OverlayNumber_MAX = Convert.ToInt32(Values[13]);
            // InvariantCulture makes "1.5" parse with a dot whatever the device locale is.
            item.m_CoolingTime_Use = Convert.ToSingle(Values[14], CultureInfo.InvariantCulture);
            item.m_CoolingTime_Public = GlobalSetting.Instance.CoolingTime_Public;

            if (item.m_ItemType == eItemType.Equip)
            {
                // CreateItem returned an Equip for this type, so the cast succeeds.
                Equip equip = item as Equip;
                equip.m_UpgradeMax = Convert.ToInt32(Values[15]);
                equip.m_BreakMax = Convert.ToInt32(Values[16]);
                equip.m_SuitId = Convert.ToInt32(Values[18]);
                string[] attackMinRange = ParseListString(Values[19]);
                // "-1" in the first slot means the range is absent and its min and max are left
                // untouched; otherwise the cell must hold two comma-separated numbers.
                if ("-1" != attackMinRange[0])
                {
                    equip.m_AttackMinRange.min = Convert.ToSingle(attackMinRange[0], CultureInfo.InvariantCulture);
                    equip.m_AttackMinRange.max = Convert.ToSingle(attackMinRange[1], CultureInfo.InvariantCulture);
                }
                string[] attackMaxRange = ParseListString(Values[20]);
                if ("-1" != attackMaxRange[0])
                {
                    equip.m_AttackMaxRange.min = Convert.ToSingle(attackMaxRange[0], CultureInfo.InvariantCulture);
                    equip.m_AttackMaxRange.max = Convert.ToSingle(attackMaxRange[1], CultureInfo.InvariantCulture);
                }
                string[] defenseRange = ParseListString(Values[21]);
                if ("-1" != defenseRange[0])
                {
                    equip.m_DefenseRange.min = Convert.ToSingle(defenseRange[0], CultureInfo.InvariantCulture);
                    equip.m_DefenseRange.max = Convert.ToSingle(defenseRange[1], CultureInfo.InvariantCulture);
                }
                // Damage speed is added as a regular property only when a value is given.
                if (Values[22] != "-1" && Values[22] != "-1\t")
                {
                    equip.m_RegularProperty.Add(AttrType.AT_DamageSpeed, Convert.ToSingle(Values[22], CultureInfo.InvariantCulture));
                }
                // The range test depends on the star stone enum values running contiguously from
                // StartStone_Ice to StartStone_Dark.
                if (equip.m_EquipType >= eEquipType.StartStone_Ice && equip.m_EquipType <= eEquipType.StartStone_Dark)
                {
                    equip.m_CurLevel = 0;
                }
            }
            // Carriage returns are removed so they don't end up in the texture names; the cell may
            // list a second name after a comma.
            Values[23] = Values[23].Replace("\r", string.Empty);
            string[] bonetextRName = Values[23].Split(',');
            item.m_BoneTextureName = bonetextRName[0];
            if (bonetextRName.Length > 1)
            {
                item.m_BoneTextureName2 = bonetextRName[1];
            }
            item.m_TimeLimitHours = int.Parse(Values[25]);
            item.TipsId = Util.IntParse(Values[28]);

            // Add throws ArgumentException if two rows share an id.
            m_ItemsDic.Add(item.m_Id, item);
        }
    }
    #endregion

    #region 构造出指定类型的道具
    /// <summary>
    /// Builds an empty object of the class for the item type and sets its child type field. Battle
    /// medicines, ornaments and star stones can go in any of three slots, so each gets three wear
    /// positions. Equip subtypes with no case get no wear position, and unknown item types get a
    /// plain ItemBase.
    /// </summary>
    public ItemBase CreateItem(eItemType itemType, int itemChildType)
    {
        ItemBase item = null;
        switch (itemType)
        {
            case eItemType.Medicine_Battle:
                item = new BattleMedicine();
                BattleMedicine battleMedicine = item as BattleMedicine;
                battleMedicine.m_BattleMedicinType = (eBattleMedicineType)itemChildType;
                battleMedicine.m_EquipWearPos.Add(eEquipWearPos.Medicine1);
                battleMedicine.m_EquipWearPos.Add(eEquipWearPos.Medicine2);
                battleMedicine.m_EquipWearPos.Add(eEquipWearPos.Medicine3);
                break;
            case eItemType.Equip:
                item = new Equip();
                Equip equip = item as Equip;
                equip.m_EquipType = (eEquipType)itemChildType;
                switch (equip.m_EquipType)
                {
                    case eEquipType.Dagger:
                    case eEquipType.Warhammer:
                    case eEquipType.Archer:
                    case eEquipType.Staff:
                        equip.m_EquipWearPos.Add(eEquipWearPos.Weapon_Main);
                        break;
                    case eEquipType.Quiver:
                    case eEquipType.Shield:
                    case eEquipType.Orb:
                        equip.m_EquipWearPos.Add(eEquipWearPos.Weapon_Deputy);
                        break;
                    case eEquipType.Helmet:
                        equip.m_EquipWearPos.Add(eEquipWearPos.Helmet);
                        break;
                    case eEquipType.Clothes:
                        equip.m_EquipWearPos.Add(eEquipWearPos.Clothes);
                        break;
                    case eEquipType.Gloves:
                        equip.m_EquipWearPos.Add(eEquipWearPos.Gloves);
                        break;
                    case eEquipType.Leg:
                        equip.m_EquipWearPos.Add(eEquipWearPos.Shoes);
                        break;
                    case eEquipType.Ornaments:
                        equip.m_EquipWearPos.Add(eEquipWearPos.Ornaments1);
                        equip.m_EquipWearPos.Add(eEquipWearPos.Ornaments2);
                        equip.m_EquipWearPos.Add(eEquipWearPos.Ornaments3);
                        break;
                    case eEquipType.Clothing_Weapons:
                        equip.m_EquipWearPos.Add(eEquipWearPos.Clothing_Weapons);
                        break;
                    case eEquipType.Clothing_HeadWear:
                        equip.m_EquipWearPos.Add(eEquipWearPos.Clothing_Cloth);
                        break;
                    case eEquipType.Clothing_Cloak:
                        equip.m_EquipWearPos.Add(eEquipWearPos.Clothing_Cloak);
                        break;
                    case eEquipType.StartStone_Ice:
                    case eEquipType.StartStone_Fire:
                    case eEquipType.StartStone_Thunder:
                    case eEquipType.StartStone_Light:
                    case eEquipType.StartStone_Dark:
                        equip.m_EquipWearPos.Add(eEquipWearPos.StarStone1);
                        equip.m_EquipWearPos.Add(eEquipWearPos.StarStone2);
                        equip.m_EquipWearPos.Add(eEquipWearPos.StarStone3);
                        break;
                }
                break;
            case eItemType.Currency:
                item = new Currency();
                Currency currency = item as Currency;
                currency.m_CurrencyType = (CurrencyType)itemChildType;
                break;
            case eItemType.Material:
                item = new ItemMaterial();
                ItemMaterial material = item as ItemMaterial;
                material.m_MaterialType = (eMaterialType)itemChildType;
                break;
            default:
                item = new ItemBase();
                break;
        }
        item.m_ItemType = itemType;
        return item;
    }
    #endregion

    #region 拷贝指定ID的道具数据
    /// <summary>
    /// Returns null for an unknown id; otherwise it makes a new object of the template's class so
    /// type-specific fields are copied through that class's Copy.
    /// </summary>
    public ItemBase CreateItem(int itemId)
    {
        ItemBase source = GetItemData(itemId);
        if (null == source)
            return null;

        ItemBase item = null;
        switch (source.m_ItemType)
        {
            case eItemType.Medicine_Battle:
                item = new BattleMedicine().Copy(source as BattleMedicine);
                break;
            case eItemType.Equip:
                item = new Equip().Copy(source as Equip);
                break;
            case eItemType.Currency:
                item = new Currency().Copy(source as Currency);
                break;
            case eItemType.Material:
                item = new ItemMaterial().Copy(source as ItemMaterial);
                break;
            default:
                item = new ItemBase().Copy(source);
                break;
        }
        return item;
    }
    #endregion

    #region 获取套装数据
    /// <summary>
    /// Returns the suit parsed by ParseSuitData, or null when the id is absent.
    /// </summary>
    public Suit GetSuitData(int suitId)
    {
        if (!m_SuitsDic.ContainsKey(suitId))
        {
            return null;
        }
        return m_SuitsDic[suitId];
    }
    #endregion

    #region 解析套装列表数据
    /// <summary>
    /// Each suit row holds three property groups of three columns each: types at 3+3j, values at
    /// 4+3j and open count at 5+3j, so j=0,1,2 read columns 3–5, 6–8 and 9–11. Column 13 holds the
    /// back text.
    /// </summary>
    public void ParseSuitData(string tData)
    {
        string[] szFullData = tData.Split('\n');
        if (szFullData.Length <= 0)
            return;

        string[] szTitles = szFullData[0].Split('\t');
        for (int i = 0; i < szTitles.Length; ++i)
        {
            szTitles[i] = szTitles[i].Trim();
        }
        m_SuitsDic = new Dictionary<int, Suit>();
        for (int i = 0; i != szFullData.Length; ++i)
        {
            if (0 == i || szFullData.Length - 1 == i) //跳过首行
                continue;

            string[] Values = szFullData[i].Split('\t');//手游工程拉下来的数据分隔符是\t
            Suit suit = new Suit();
            suit.m_Id = Convert.ToInt32(Values[0]);
            suit.m_NameId = Convert.ToInt32(Values[1]);
            for (int j = 0; j != 3; ++j)
            {
                sSuitProperty sp;
                sp = default(sSuitProperty);
                // Fresh lists are needed for each group because default leaves them null.
                sp.PropertyTypeList = new List<AttrType>();
                sp.pTypeList = new List<PropertyType>();
                sp.PropertyValueList = new List<int>();

                string[] ptypes = ParseListString(Values[3 + j * 3]);
                string[] pvalues = ParseListString(Values[4 + j * 3]);
                // Each type entry is "attr:flag"; "5:P,7:-1" adds attributes 5 and 7 but only one
                // PropertyType (Percent), so pTypeList can be shorter than PropertyTypeList.
                // Entries without a colon throw IndexOutOfRangeException.
                if (ptypes[0] != "-1")
                {
                    foreach (string ptype in ptypes)
                    {
                        string[] pn = ptype.Split(':');
                        sp.PropertyTypeList.Add((AttrType)Convert.ToInt32(pn[0]));
                        if (pn[1] != "-1")
                        {
                            PropertyType pType = getPropertyType(pn[1]);
                            sp.pTypeList.Add(pType);
                        }
                    }
                }

                // "-1" leaves the value list empty; otherwise every comma-separated entry must be
                // an integer.
                if (pvalues[0] != "-1")
                {
                    foreach (string pvalue in pvalues)
                    {
                        sp.PropertyValueList.Add(Convert.ToInt32(pvalue));
                    }
                }
                sp.PropertyOpenNum = Convert.ToInt32(Values[5 + j * 3]);

                suit.m_PropertyList.Add(sp);

            }

            suit.m_BackText = Convert.ToInt32(Values[13]);

            // Add throws if two rows share a suit id.
            m_SuitsDic.Add(suit.m_Id, suit);
        }
    }
    #endregion

    #region 道具功能获取
    /// <summary>
    /// 根据功能ID获取道具功能
    /// </summary>
    public ItemFunction GetItemFunction(int id)
    {
        if (m_FunctionDic.ContainsKey(id))
            return m_FunctionDic[id];
        else
            return null;
    }

    #endregion

    #region 道具功能资源解析
    /// <summary>
    /// Skips the header and the last piece, and ignores the name and type columns. The fourth
    /// column lists entries separated by ':', each holding type, id and number separated by ',' or
    /// ';', e.g. "1,1001,5:2;2002;1" yields (1,1001,5) and (2,2002,1).
    /// </summary>
    public void ParseFunlistData(string tData)
    {
        string[] szFullData = tData.Split('\n');
        ItemFunction itemFunction;
        int index;
        char[] spl = new char[] { ',', ';' };
        for (int i = 1; i < szFullData.Length - 1; i++)
        {
            itemFunction = new ItemFunction();
            string[] Values = szFullData[i].Split('\t');
            index = 0;
            itemFunction.id = int.Parse(Values[index++]);
            index++;//Functionname
            index++;//type

            string[] funlistStr = Values[index++].Split(':');
            foreach (string s in funlistStr)
            {
                // RemoveEmptyEntries lets doubled separators such as "1,,1001,5" still yield three
                // fields; fewer than three fields throws.
                string[] itemStr = s.Split(spl, StringSplitOptions.RemoveEmptyEntries);
                FunItem funItemtemp = new FunItem();
                funItemtemp.type = int.Parse(itemStr[0]);
                funItemtemp.id = int.Parse(itemStr[1]);
                funItemtemp.number = int.Parse(itemStr[2]);
                itemFunction.FunItemList.Add(funItemtemp);
            }
            // The dictionary isn't reset here, so an id already loaded, by this call or an earlier
            // one, makes Add throw.
            m_FunctionDic.Add(itemFunction.id, itemFunction);
        }
    }
    #endregion

    /// <summary>
    /// Maps the suit flag to a property kind: "A" is extra, "P" is percent, and anything else,
    /// including lowercase letters, is base.
    /// </summary>
    private PropertyType getPropertyType(string str)
    {
        if ("A".Equals(str))
        {
            return PropertyType.PT_Extra;
        }
        else if ("P".Equals(str))
        {
            return PropertyType.PT_Percent;
        }
        else
        {
            return PropertyType.PT_Base;
        }
    }

    #region 获取魔法属性
    /// <summary>
    /// Walks the three dictionary levels and returns null as soon as one key is missing.
    /// </summary>
    public MagicProperty GetMagicProperty(eEquipType equipType, int level, eQuality quality)
    {
        if (!m_MagicPropertyList.ContainsKey(equipType))
        {
            return null;
        }
        Dictionary<int, Dictionary<eQuality, MagicProperty>> propertyslevelQualityList = m_MagicPropertyList[equipType];
        if (!propertyslevelQualityList.ContainsKey(level))
        {
            return null;
        }
        Dictionary<eQuality, MagicProperty> propertyQualityList = propertyslevelQualityList[level];
        if (!propertyQualityList.ContainsKey(quality))
        {
            return null;
        }
        return propertyQualityList[quality];
    }
    #endregion

    #region 解析魔法属性列表数据
    /// <summary>
    /// The second line of the table is a second header giving the attribute code for each column
    /// from 3 on; every later row gives equip type, level and quality, followed by a "min,max"
    /// range per attribute column.
    /// </summary>
    public void ParseMagicPropertyData(string tData)
    {
        string[] szFullData = tData.Split('\n');
        if (szFullData.Length <= 0)
            return;

        string[] szTitles = szFullData[0].Split('\t');
        for (int i = 0; i < szTitles.Length; ++i)
        {
            szTitles[i] = szTitles[i].Trim();
        }
        m_MagicPropertyList = new Dictionary<eEquipType, Dictionary<int, Dictionary<eQuality, MagicProperty>>>();
        AttrType[] attrs = null;
        for (int i = 0; i != szFullData.Length; ++i)
        {
            if (0 == i || szFullData.Length - 1 == i) //跳过首行
                continue;

            string[] Values = szFullData[i].Split('\t');
            if (1 == i)
            {
                // attrs[j-3] holds the attribute for column j, e.g. column 3 maps to attrs[0];
                // data rows rely on having been read after this row.
                attrs = new AttrType[Values.Length];
                for (int j = 3; j != Values.Length; ++j)
                {
                    attrs[j - 3] = (AttrType)Convert.ToInt32(Values[j]);
                }
            }
            else
            {
                MagicProperty magicProperty = new MagicProperty();

                magicProperty.m_EquipType = (eEquipType)Convert.ToInt32(Values[0]);
                magicProperty.m_Level = Convert.ToInt32(Values[1]);
                magicProperty.m_Quality = (eQuality)Convert.ToInt32(Values[2]);
                for (int j = 3; j != Values.Length; ++j)
                {
                    // Empty cells, or a lone carriage return at the row's end, mean the attribute
                    // does not apply to this row and are left out of the dictionary.
                    if (Values[j] == string.Empty || Values[j] == "\r")
                        continue;

                    string[] temp = ParseListString(Values[j]);
                    sRange range;
                    range = default(sRange);
                    range.min = Convert.ToSingle(temp[0], CultureInfo.InvariantCulture);
                    range.max = Convert.ToSingle(temp[1], CultureInfo.InvariantCulture);
                    magicProperty.m_PropertyDic.Add(attrs[j - 3], range);
                }
                // Missing outer and middle dictionaries are created on demand so that rows can
                // arrive in any order.
                if (!m_MagicPropertyList.ContainsKey(magicProperty.m_EquipType))
                {
                    Dictionary<int, Dictionary<eQuality, MagicProperty>> tmpMPropertys = new Dictionary<int, Dictionary<eQuality, MagicProperty>>();
                    m_MagicPropertyList.Add(magicProperty.m_EquipType, tmpMPropertys);
                }
                if (!m_MagicPropertyList[magicProperty.m_EquipType].ContainsKey(magicProperty.m_Level))
                {
                    Dictionary<eQuality, MagicProperty> tmp = new Dictionary<eQuality, MagicProperty>();
                    m_MagicPropertyList[magicProperty.m_EquipType].Add(magicProperty.m_Level, tmp);
                }
                // A repeated type, level and quality combination makes Add throw.
                m_MagicPropertyList[magicProperty.m_EquipType][magicProperty.m_Level].Add(magicProperty.m_Quality, magicProperty);

            }
        }
    }
    #endregion

    #region 解析经验药水数据
    /// <summary>
    /// Skips the header and any empty line, including the empty piece after a final newline, and
    /// leaves row parsing to ItemExppotion.NewData, keying each result by the item id it returns.
    /// </summary>
    public void ParseExppotionData(string tData)
    {
        string[] szFullData = tData.Split('\n');
        if (szFullData.Length <= 0)
            return;

        ItemExppotion e = null;
        for (int i = 1; i < szFullData.Length; ++i)
        {
            if (string.IsNullOrEmpty(szFullData[i]))
            {
                continue;
            }
            e = ItemExppotion.NewData(szFullData[i]);
            m_ExppotionList.Add(e.itemId, e);
        }
    }
    #endregion
    #region 获取经验药水根据道具Id
    /// <summary>
    /// Returns null when no potion row was loaded for this item id.
    /// </summary>
    public ItemExppotion getExppotionByItemId(int itemId)
    {
        ItemExppotion temp = null;
        if (m_ExppotionList.ContainsKey(itemId))
        {
            temp = m_ExppotionList[itemId];
        }
        return temp;
    }
    #endregion

    /// <summary>
    /// Opens the item display panel through UIManager and passes the item to it for display.
    /// </summary>
    public void ShowItem(ItemBase item)
    {
        ItemShow itemShow = UIManager.Instance.ShowPanel(ePanelType.ItemShow, 0f) as ItemShow;
        itemShow.SetData(item);
    }


}

#region 道具功能类
/// <summary>
/// One entry of an item function, holding the three integers parsed from a single ':'-separated
/// part of the function column.
/// </summary>
public class FunItem
{
    public int type;
    public int id;
    public int number;
}
/// <summary>
/// A function id together with its entries in the order they were listed in the table.
/// </summary>
public class ItemFunction
{
    public int id; //ID
    public List<FunItem> FunItemList = new List<FunItem>();
}

#endregion
public class ItemMaterial : ItemBase
{
    public eMaterialType m_MaterialType;
    public ItemMaterial() { }

    /// <summary>
    /// Calls the base Copy for shared fields, then copies the material type. It returns this so
    /// that CreateItem can build and fill the object in a single expression.
    /// </summary>
    public virtual ItemMaterial Copy(ItemMaterial material)
    {
        base.Copy(material);
        this.m_MaterialType = material.m_MaterialType;
        return this;
    }
}
