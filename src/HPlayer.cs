/*
 * Fills the HPlayerScriptableObject that db refers to with fixed tables of literal values when the
 * component wakes, then hands that same reference to H.D. The tables are the first 50 entries of
 * db.levels, each with a three-entry difficulty array, and the first 24 entries of db.weapons,
 * each with a three-entry levels array; the InitWeapon methods write weapon slots 0 to 21. Awake
 * calls InitValues, which calls InitMemoryReferences to create fresh nested arrays before any
 * method that writes into them. Nothing is computed at run time, and the only state the methods
 * share is db itself.
 */
using UnityEngine;

/// <summary>
/// Unity calls Awake on this MonoBehaviour. The component keeps no state besides db, and every
/// method below writes straight into the object db refers to rather than into fields of its own.
/// </summary>
public class HPlayer: MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it and it can be set in the Inspector. It has to be assigned
    /// before Awake: InitMemoryReferences is the first code to dereference it, and a null here
    /// throws NullReferenceException, which ends Awake before H.D is assigned. db.levels needs at
    /// least 50 entries and db.weapons at least 24, or the fixed-bound loops throw
    /// IndexOutOfRangeException; entries beyond those counts are left as they were.
    /// </summary>
    public  HPlayerScriptableObject db;

    /// <summary>
    /// Unity calls Awake once for each component instance. If several HPlayer components share one
    /// db, each repeats the whole fill, and db ends up holding the nested arrays of the last run;
    /// the literals are the same every time, so only object identity changes, not values.
    /// </summary>
    void Awake()
    {
        // Filling runs first so that, when H.D receives the reference, every table this class
        // writes already holds its values.
        InitValues();

        // Reached only if InitValues finishes without throwing; an exception in any fill step
        // leaves H.D as this component found it.
        H.D = db;
    }


    //*****************************************************************************************************************************
    // INIT SCRIPTABLE OBJECT
    //*****************************************************************************************************************************
    public  void    InitValues()
    {
        // Only one ordering rule matters here: InitMemoryReferences must come before the six
        // difficulty writers and the weapon writers, because it replaces the arrays they write
        // into. Moved after them, it would throw away all their values; removed, they could find
        // null arrays. InitValues is public, so it can be called again after Awake, and each call
        // rebuilds the nested arrays and rewrites the same literals, which resets every table to
        // these values.
        InitTopLevelInfos();
        // Any HDifficulty or HWeaponLevel object that other code took from db before this call is
        // cut off by it: the object still exists, but db no longer points to it, so later writes
        // here do not reach it.
        InitMemoryReferences();
        // Writes only fields that sit directly on each level entry. InitMemoryReferences does not
        // replace those fields, so this call gives the same result on either side of it.
        InitLevelInfos();
        // From here through InitXPKill, each call fills one field for all 50 levels times three
        // difficulty slots, 150 writes per method. The fields do not overlap, so the order of
        // these calls among themselves does not change the result.
        InitZombieDamage();
        InitZombieHealth();
        InitMoneyWon();
        InitMoneyPickup();
        InitMoneyPrize();
        InitMoneyHeadshot();
        InitXPWon();
        InitXPKill();
        // Each InitWeapon_NN writes only db.weapons[NN - 1], so the order of these 22 calls (01,
        // 06, 11, 15, 19, 02, and so on) has no effect on the result. Each method from 01 to 22 is
        // called exactly once.
        InitWeapon_01();
        InitWeapon_06();
        InitWeapon_11();
        InitWeapon_15();
        InitWeapon_19();
        InitWeapon_02();
        InitWeapon_07();
        InitWeapon_12();
        InitWeapon_16();
        InitWeapon_20();
        InitWeapon_03();
        InitWeapon_08();
        InitWeapon_13();
        InitWeapon_17();
        InitWeapon_21();
        InitWeapon_04();
        InitWeapon_09();
        InitWeapon_14();
        InitWeapon_18();
        InitWeapon_22();
        InitWeapon_05();
        InitWeapon_10();
    }

    void        InitTopLevelInfos()
    {
    }

    /// <summary>
    /// Builds the nested objects that the writer methods index into. It reaches into existing level
    /// and weapon entries and gives each a new three-slot array with an object in every slot. The
    /// outer entries are not created here; they come from db as it was set up. Because the bounds
    /// are literals, a db whose arrays are shorter fails in this method before any value is
    /// written.
    /// </summary>
    void        InitMemoryReferences()
    {
        // LEVELS
        for (int iter = 0; iter < 50; iter++)
        {
            // A new array on every run: whatever difficulty array the entry held before, including
            // any values serialized into it, is dropped. The size 3 is the only count of
            // difficulty slots in the class, and every writer below indexes 0, 1 and 2, so a
            // smaller array would make them throw IndexOutOfRangeException.
            db.levels[iter].difficulty = new HDifficulty[3];
            // The bound is the literal 3, matching the array size just above; changing one without
            // the other either leaves slots unfilled or runs past the end of the array.
            for (int y = 0; y < 3; y++)
            {
                // Gives each slot its own object, so that writes such as
                // difficulty[y].zombieDamage in the later methods reach a live entry. Until those
                // methods run, the fields hold whatever the HDifficulty constructor sets.
                db.levels[iter].difficulty[y] = new HDifficulty();
            }
        }

        // WEAPONS
        for (int iter = 0; iter < 24; iter++)
        {
            // The loop covers slots 0 to 23, while the InitWeapon methods write slots 0 to 21, so
            // slots 22 and 23 end up with three HWeaponLevel objects holding only their
            // constructor values.
            db.weapons[iter].levels = new HWeaponLevel[3];
            // Bounded by the length of the array created on the line above, so the loop always
            // runs three times; the weapon writers index levels 0, 1 and 2.
            for (int y = 0; y < db.weapons[iter].levels.Length; y++)
            {
                // Same role as the HDifficulty allocation above: each upgrade level of a weapon
                // gets its own object, and the three levels do not share one instance.
                db.weapons[iter].levels[y] = new HWeaponLevel();
            }
        }
    }

    /// <summary>
    /// Writes four per-level fields, index, health, xpToLevelUp and zombieLevel, for level entries
    /// 0 to 49. None of them depends on difficulty, so each entry gets one value per field instead
    /// of three. Each field follows a stepwise progression, traced in the comments below, whose
    /// step grows in the later levels. The rows are independent literals, so editing one row does
    /// not adjust its neighbours.
    /// </summary>
    void        InitLevelInfos()
    {
        // index is always the array position plus one, so entry 0 carries 1 and entry 49 carries
        // 50; subtract one to go from an index value back to the array position.
        db.levels[0].index = 1;			
		// health starts at 50 and rises by 2 per entry up to 100 at entry 25, by 3 up to 130 at
		// entry 35, by 4 up to 170 at entry 45, then by 5, 5, 10 and 10 to end at 200. For
		// example, entry 10 holds 50 + 10 × 2 = 70.
		db.levels[0].health = 50;
        // xpToLevelUp rises by 1250 per entry from 5000 to 10000 at entry 4. From entry 5 the step
        // doubles: entry n holds 12500 + 2500 × (n − 5), so entry 20 holds 12500 + 15 × 2500 =
        // 50000.
        db.levels[0].xpToLevelUp = 5000;
		// zombieLevel climbs by one every three entries and equals position / 3 + 1 in integer
		// division for entries 0 to 40; entry 7 gives 7 / 3 + 1 = 3. From entry 41 it climbs
		// faster, as traced below.
		db.levels[0].zombieLevel = 1;	
		db.levels[1].index = 2;			
		db.levels[1].health = 52;
        db.levels[1].xpToLevelUp = 6250;
		db.levels[1].zombieLevel = 1;	
		db.levels[2].index = 3;			
		db.levels[2].health = 54;
        db.levels[2].xpToLevelUp = 7500;
		db.levels[2].zombieLevel = 1;	
		db.levels[3].index = 4;			
		db.levels[3].health = 56;
        db.levels[3].xpToLevelUp = 8750;
		db.levels[3].zombieLevel = 2;	
		db.levels[4].index = 5;			
		db.levels[4].health = 58;
        db.levels[4].xpToLevelUp = 10000;
		db.levels[4].zombieLevel = 2;	
		db.levels[5].index = 6;			
		db.levels[5].health = 60;
        // First entry on the doubled step: 10000 + 2500 = 12500, against the 1250 step used for
        // entries 1 to 4.
        db.levels[5].xpToLevelUp = 12500;
		db.levels[5].zombieLevel = 2;	
		db.levels[6].index = 7;			
		db.levels[6].health = 62;
        db.levels[6].xpToLevelUp = 15000;
		db.levels[6].zombieLevel = 3;	
		db.levels[7].index = 8;			
		db.levels[7].health = 64;
        db.levels[7].xpToLevelUp = 17500;
		db.levels[7].zombieLevel = 3;	
		db.levels[8].index = 9;			
		db.levels[8].health = 66;
        db.levels[8].xpToLevelUp = 20000;
		db.levels[8].zombieLevel = 3;	
		db.levels[9].index = 10;		
		db.levels[9].health = 68;
        db.levels[9].xpToLevelUp = 22500;
		db.levels[9].zombieLevel = 4;	
		db.levels[10].index = 11;		
		db.levels[10].health = 70;
        db.levels[10].xpToLevelUp = 25000;
		db.levels[10].zombieLevel = 4;	
		db.levels[11].index = 12;		
		db.levels[11].health = 72;
        db.levels[11].xpToLevelUp = 27500;
		db.levels[11].zombieLevel = 4;	
		db.levels[12].index = 13;		
		db.levels[12].health = 74;
        db.levels[12].xpToLevelUp = 30000;
		db.levels[12].zombieLevel = 5;	
		db.levels[13].index = 14;		
		db.levels[13].health = 76;
        db.levels[13].xpToLevelUp = 32500;
		db.levels[13].zombieLevel = 5;	
		db.levels[14].index = 15;		
		db.levels[14].health = 78;
        db.levels[14].xpToLevelUp = 35000;
		db.levels[14].zombieLevel = 5;	
		db.levels[15].index = 16;		
		db.levels[15].health = 80;
        db.levels[15].xpToLevelUp = 37500;
		db.levels[15].zombieLevel = 6;	
		db.levels[16].index = 17;		
		db.levels[16].health = 82;
        db.levels[16].xpToLevelUp = 40000;
		db.levels[16].zombieLevel = 6;	
		db.levels[17].index = 18;		
		db.levels[17].health = 84;
        db.levels[17].xpToLevelUp = 42500;
		db.levels[17].zombieLevel = 6;	
		db.levels[18].index = 19;		
		db.levels[18].health = 86;
        db.levels[18].xpToLevelUp = 45000;
		db.levels[18].zombieLevel = 7;	
		db.levels[19].index = 20;		
		db.levels[19].health = 88;
        db.levels[19].xpToLevelUp = 47500;
		db.levels[19].zombieLevel = 7;	
		db.levels[20].index = 21;		
		db.levels[20].health = 90;
        db.levels[20].xpToLevelUp = 50000;
		db.levels[20].zombieLevel = 7;	
		db.levels[21].index = 22;		
		db.levels[21].health = 92;
        db.levels[21].xpToLevelUp = 52500;
		db.levels[21].zombieLevel = 8;	
		db.levels[22].index = 23;		
		db.levels[22].health = 94;
        db.levels[22].xpToLevelUp = 55000;
		db.levels[22].zombieLevel = 8;	
		db.levels[23].index = 24;		
		db.levels[23].health = 96;
        db.levels[23].xpToLevelUp = 57500;
		db.levels[23].zombieLevel = 8;	
		db.levels[24].index = 25;		
		db.levels[24].health = 98;
        db.levels[24].xpToLevelUp = 60000;
		db.levels[24].zombieLevel = 9;	
		db.levels[25].index = 26;		
		// Entry 25 reaches 100 health and is the last entry on the +2 step; from the next entry
		// health grows by 3.
		db.levels[25].health = 100;
        db.levels[25].xpToLevelUp = 62500;
		db.levels[25].zombieLevel = 9;	
		db.levels[26].index = 27;		
		// 100 + 3 = 103 is the first +3 step, which continues through 130 at entry 35.
		db.levels[26].health = 103;
        db.levels[26].xpToLevelUp = 65000;
		db.levels[26].zombieLevel = 9;	
		db.levels[27].index = 28;		
		db.levels[27].health = 106;
        db.levels[27].xpToLevelUp = 67500;
		db.levels[27].zombieLevel = 10;	
		db.levels[28].index = 29;		
		db.levels[28].health = 109;
        db.levels[28].xpToLevelUp = 70000;
		db.levels[28].zombieLevel = 10;	
		db.levels[29].index = 30;		
		db.levels[29].health = 112;
        db.levels[29].xpToLevelUp = 72500;
		db.levels[29].zombieLevel = 10;	
		db.levels[30].index = 31;		
		db.levels[30].health = 115;
        db.levels[30].xpToLevelUp = 75000;
		db.levels[30].zombieLevel = 11;	
		db.levels[31].index = 32;		
		db.levels[31].health = 118;
        db.levels[31].xpToLevelUp = 77500;
		db.levels[31].zombieLevel = 11;	
		db.levels[32].index = 33;		
		db.levels[32].health = 121;
        db.levels[32].xpToLevelUp = 80000;
		db.levels[32].zombieLevel = 11;	
		db.levels[33].index = 34;		
		db.levels[33].health = 124;
        db.levels[33].xpToLevelUp = 82500;
		db.levels[33].zombieLevel = 12;	
		db.levels[34].index = 35;		
		db.levels[34].health = 127;
        db.levels[34].xpToLevelUp = 85000;
		db.levels[34].zombieLevel = 12;	
		db.levels[35].index = 36;		
		db.levels[35].health = 130;
        db.levels[35].xpToLevelUp = 87500;
		db.levels[35].zombieLevel = 12;	
		db.levels[36].index = 37;		
		// First +4 health step, 130 + 4 = 134, kept through 170 at entry 45.
		db.levels[36].health = 134;
        db.levels[36].xpToLevelUp = 90000;
		db.levels[36].zombieLevel = 13;	
		db.levels[37].index = 38;		
		db.levels[37].health = 138;
        db.levels[37].xpToLevelUp = 92500;
		db.levels[37].zombieLevel = 13;	
		db.levels[38].index = 39;		
		db.levels[38].health = 142;
        db.levels[38].xpToLevelUp = 95000;
		db.levels[38].zombieLevel = 13;	
		db.levels[39].index = 40;		
		db.levels[39].health = 146;
        db.levels[39].xpToLevelUp = 97500;
		// Entries 39 and 40 share zombieLevel 14, a group of two instead of three. After them the
		// groups stay at two for levels 15, 16 and 17 and then drop to one entry each for 18, 19
		// and 20.
		db.levels[39].zombieLevel = 14;	
		db.levels[40].index = 41;		
		db.levels[40].health = 150;
        // Entry 40 is the last on the +2500 xp step and reaches 100000; entries 41 to 48 rise by
        // 5000 each.
        db.levels[40].xpToLevelUp = 100000;
		db.levels[40].zombieLevel = 14;	
		db.levels[41].index = 42;		
		db.levels[41].health = 154;
        // 100000 + 5000 = 105000; the +5000 step runs to 140000 at entry 48.
        db.levels[41].xpToLevelUp = 105000;
		db.levels[41].zombieLevel = 15;	
		db.levels[42].index = 43;		
		db.levels[42].health = 158;
        db.levels[42].xpToLevelUp = 110000;
		db.levels[42].zombieLevel = 15;	
		db.levels[43].index = 44;		
		db.levels[43].health = 162;
        db.levels[43].xpToLevelUp = 115000;
		db.levels[43].zombieLevel = 16;	
		db.levels[44].index = 45;		
		db.levels[44].health = 166;
        db.levels[44].xpToLevelUp = 120000;
		db.levels[44].zombieLevel = 16;	
		db.levels[45].index = 46;		
		db.levels[45].health = 170;
        db.levels[45].xpToLevelUp = 125000;
		db.levels[45].zombieLevel = 17;	
		db.levels[46].index = 47;		
		// health grows by 5 here (170 to 175) and again at the next entry, then by 10 for each of
		// the last two entries.
		db.levels[46].health = 175;
        db.levels[46].xpToLevelUp = 130000;
		db.levels[46].zombieLevel = 17;	
		db.levels[47].index = 48;		
		db.levels[47].health = 180;
        db.levels[47].xpToLevelUp = 135000;
		db.levels[47].zombieLevel = 18;	
		db.levels[48].index = 49;		
		db.levels[48].health = 190;
        db.levels[48].xpToLevelUp = 140000;
		db.levels[48].zombieLevel = 19;	
		db.levels[49].index = 50;		
		db.levels[49].health = 200;
        // The final xpToLevelUp is 10000 above entry 48, twice the step before it. This class
        // writes no level entry after position 49.
        db.levels[49].xpToLevelUp = 150000;
		// zombieLevel reaches 20 only at the last entry, one above the 19 at entry 48.
		db.levels[49].zombieLevel = 20;	
    }

    /// <summary>
    /// Fills zombieDamage for all 150 difficulty entries, which depends on the HDifficulty objects
    /// made in InitMemoryReferences. Within one level the three slots rise: slot 1 is about twice
    /// slot 0, and slot 2 is slot 1 plus one in every row except entries 8 and 49. Levels share
    /// values in runs, such as 4, 8, 9 for entries 9 to 12. The runs shorten towards the end of the
    /// table, down to a single entry each for 47, 48 and 49.
    /// </summary>
    void        InitZombieDamage()
    {
        // Entries 0 and 1 hold 2, 5, 6. Here slot 1 is slot 0 plus three, not double, the first
        // place where the roughly-twice pattern does not hold exactly.
        db.levels[0].difficulty[0].zombieDamage = 2;
        db.levels[0].difficulty[1].zombieDamage = 5;
        db.levels[0].difficulty[2].zombieDamage = 6;
        db.levels[1].difficulty[0].zombieDamage = 2;
        db.levels[1].difficulty[1].zombieDamage = 5;
        db.levels[1].difficulty[2].zombieDamage = 6;
        // Entries 2 to 4 hold 3, 6, 7, where slot 1 is exactly double slot 0.
        db.levels[2].difficulty[0].zombieDamage = 3;
        db.levels[2].difficulty[1].zombieDamage = 6;
        db.levels[2].difficulty[2].zombieDamage = 7;
        db.levels[3].difficulty[0].zombieDamage = 3;
        db.levels[3].difficulty[1].zombieDamage = 6;
        db.levels[3].difficulty[2].zombieDamage = 7;
        db.levels[4].difficulty[0].zombieDamage = 3;
        db.levels[4].difficulty[1].zombieDamage = 6;
        db.levels[4].difficulty[2].zombieDamage = 7;
        db.levels[5].difficulty[0].zombieDamage = 3;
        // Entries 5 to 7 raise slots 1 and 2 by one (7, 8) while slot 0 stays at 3.
        db.levels[5].difficulty[1].zombieDamage = 7;
        db.levels[5].difficulty[2].zombieDamage = 8;
        db.levels[6].difficulty[0].zombieDamage = 3;
        db.levels[6].difficulty[1].zombieDamage = 7;
        db.levels[6].difficulty[2].zombieDamage = 8;
        db.levels[7].difficulty[0].zombieDamage = 3;
        db.levels[7].difficulty[1].zombieDamage = 7;
        db.levels[7].difficulty[2].zombieDamage = 8;
        db.levels[8].difficulty[0].zombieDamage = 3;
        db.levels[8].difficulty[1].zombieDamage = 7;
        // Entry 8 slot 2 is 9, two above slot 1 (7). Only here and in the last row is the gap
        // between slot 1 and slot 2 more than one.
        db.levels[8].difficulty[2].zombieDamage = 9;
        // From entry 9 through 12 the row is 4, 8, 9, with slot 1 exactly twice slot 0.
        db.levels[9].difficulty[0].zombieDamage = 4;
        db.levels[9].difficulty[1].zombieDamage = 8;
        db.levels[9].difficulty[2].zombieDamage = 9;
        db.levels[10].difficulty[0].zombieDamage = 4;
        db.levels[10].difficulty[1].zombieDamage = 8;
        db.levels[10].difficulty[2].zombieDamage = 9;
        db.levels[11].difficulty[0].zombieDamage = 4;
        db.levels[11].difficulty[1].zombieDamage = 8;
        db.levels[11].difficulty[2].zombieDamage = 9;
        db.levels[12].difficulty[0].zombieDamage = 4;
        db.levels[12].difficulty[1].zombieDamage = 8;
        db.levels[12].difficulty[2].zombieDamage = 9;
        db.levels[13].difficulty[0].zombieDamage = 4;
        // Entries 13 to 16 hold 4, 9, 10: slot 0 stays at 4 while slots 1 and 2 each step up by
        // one.
        db.levels[13].difficulty[1].zombieDamage = 9;
        db.levels[13].difficulty[2].zombieDamage = 10;
        db.levels[14].difficulty[0].zombieDamage = 4;
        db.levels[14].difficulty[1].zombieDamage = 9;
        db.levels[14].difficulty[2].zombieDamage = 10;
        db.levels[15].difficulty[0].zombieDamage = 4;
        db.levels[15].difficulty[1].zombieDamage = 9;
        db.levels[15].difficulty[2].zombieDamage = 10;
        db.levels[16].difficulty[0].zombieDamage = 4;
        db.levels[16].difficulty[1].zombieDamage = 9;
        db.levels[16].difficulty[2].zombieDamage = 10;
        // From entry 17 the doubling holds again, 5, 10, 11, in runs of four entries that keep it
        // through entry 28.
        db.levels[17].difficulty[0].zombieDamage = 5;
        db.levels[17].difficulty[1].zombieDamage = 10;
        db.levels[17].difficulty[2].zombieDamage = 11;
        db.levels[18].difficulty[0].zombieDamage = 5;
        db.levels[18].difficulty[1].zombieDamage = 10;
        db.levels[18].difficulty[2].zombieDamage = 11;
        db.levels[19].difficulty[0].zombieDamage = 5;
        db.levels[19].difficulty[1].zombieDamage = 10;
        db.levels[19].difficulty[2].zombieDamage = 11;
        db.levels[20].difficulty[0].zombieDamage = 5;
        db.levels[20].difficulty[1].zombieDamage = 10;
        db.levels[20].difficulty[2].zombieDamage = 11;
        // Entries 21 to 24 hold 6, 12, 13, one above the 5, 10, 11 run in slot 0 and two above it
        // in slot 1.
        db.levels[21].difficulty[0].zombieDamage = 6;
        db.levels[21].difficulty[1].zombieDamage = 12;
        db.levels[21].difficulty[2].zombieDamage = 13;
        db.levels[22].difficulty[0].zombieDamage = 6;
        db.levels[22].difficulty[1].zombieDamage = 12;
        db.levels[22].difficulty[2].zombieDamage = 13;
        db.levels[23].difficulty[0].zombieDamage = 6;
        db.levels[23].difficulty[1].zombieDamage = 12;
        db.levels[23].difficulty[2].zombieDamage = 13;
        db.levels[24].difficulty[0].zombieDamage = 6;
        db.levels[24].difficulty[1].zombieDamage = 12;
        db.levels[24].difficulty[2].zombieDamage = 13;
        // 7, 14, 15 for entries 25 to 28, the last of the four-entry runs.
        db.levels[25].difficulty[0].zombieDamage = 7;
        db.levels[25].difficulty[1].zombieDamage = 14;
        db.levels[25].difficulty[2].zombieDamage = 15;
        db.levels[26].difficulty[0].zombieDamage = 7;
        db.levels[26].difficulty[1].zombieDamage = 14;
        db.levels[26].difficulty[2].zombieDamage = 15;
        db.levels[27].difficulty[0].zombieDamage = 7;
        db.levels[27].difficulty[1].zombieDamage = 14;
        db.levels[27].difficulty[2].zombieDamage = 15;
        db.levels[28].difficulty[0].zombieDamage = 7;
        db.levels[28].difficulty[1].zombieDamage = 14;
        db.levels[28].difficulty[2].zombieDamage = 15;
        // Runs shorten to three entries: 8, 16, 17 for entries 29 to 31 and 9, 18, 19 for entries
        // 32 to 34.
        db.levels[29].difficulty[0].zombieDamage = 8;
        db.levels[29].difficulty[1].zombieDamage = 16;
        db.levels[29].difficulty[2].zombieDamage = 17;
        db.levels[30].difficulty[0].zombieDamage = 8;
        db.levels[30].difficulty[1].zombieDamage = 16;
        db.levels[30].difficulty[2].zombieDamage = 17;
        db.levels[31].difficulty[0].zombieDamage = 8;
        db.levels[31].difficulty[1].zombieDamage = 16;
        db.levels[31].difficulty[2].zombieDamage = 17;
        db.levels[32].difficulty[0].zombieDamage = 9;
        db.levels[32].difficulty[1].zombieDamage = 18;
        db.levels[32].difficulty[2].zombieDamage = 19;
        db.levels[33].difficulty[0].zombieDamage = 9;
        db.levels[33].difficulty[1].zombieDamage = 18;
        db.levels[33].difficulty[2].zombieDamage = 19;
        db.levels[34].difficulty[0].zombieDamage = 9;
        db.levels[34].difficulty[1].zombieDamage = 18;
        db.levels[34].difficulty[2].zombieDamage = 19;
        // Entries 35 and 36 hold 10, 20, 21. After them, only entries 47 and 49 have slot 1 at
        // exactly twice slot 0.
        db.levels[35].difficulty[0].zombieDamage = 10;
        db.levels[35].difficulty[1].zombieDamage = 20;
        db.levels[35].difficulty[2].zombieDamage = 21;
        db.levels[36].difficulty[0].zombieDamage = 10;
        db.levels[36].difficulty[1].zombieDamage = 20;
        db.levels[36].difficulty[2].zombieDamage = 21;
        db.levels[37].difficulty[0].zombieDamage = 11;
        // Entry 37 breaks the doubling: 11 × 2 = 22, but slot 1 is 23. The pairs that follow keep
        // slot 1 above twice slot 0: 12 and 26, 13 and 29, 15 and 32, 16 and 35.
        db.levels[37].difficulty[1].zombieDamage = 23;
        db.levels[37].difficulty[2].zombieDamage = 24;
        db.levels[38].difficulty[0].zombieDamage = 11;
        db.levels[38].difficulty[1].zombieDamage = 23;
        db.levels[38].difficulty[2].zombieDamage = 24;
        db.levels[39].difficulty[0].zombieDamage = 12;
        db.levels[39].difficulty[1].zombieDamage = 26;
        db.levels[39].difficulty[2].zombieDamage = 27;
        db.levels[40].difficulty[0].zombieDamage = 12;
        db.levels[40].difficulty[1].zombieDamage = 26;
        db.levels[40].difficulty[2].zombieDamage = 27;
        db.levels[41].difficulty[0].zombieDamage = 13;
        db.levels[41].difficulty[1].zombieDamage = 29;
        db.levels[41].difficulty[2].zombieDamage = 30;
        db.levels[42].difficulty[0].zombieDamage = 13;
        db.levels[42].difficulty[1].zombieDamage = 29;
        db.levels[42].difficulty[2].zombieDamage = 30;
        db.levels[43].difficulty[0].zombieDamage = 15;
        db.levels[43].difficulty[1].zombieDamage = 32;
        db.levels[43].difficulty[2].zombieDamage = 33;
        db.levels[44].difficulty[0].zombieDamage = 15;
        db.levels[44].difficulty[1].zombieDamage = 32;
        db.levels[44].difficulty[2].zombieDamage = 33;
        db.levels[45].difficulty[0].zombieDamage = 16;
        db.levels[45].difficulty[1].zombieDamage = 35;
        db.levels[45].difficulty[2].zombieDamage = 36;
        db.levels[46].difficulty[0].zombieDamage = 16;
        db.levels[46].difficulty[1].zombieDamage = 35;
        db.levels[46].difficulty[2].zombieDamage = 36;
        // From entry 47 each level has its own row: 20, 40, 41, then 22, 45, 46, then 25, 50, 55.
        db.levels[47].difficulty[0].zombieDamage = 20;
        db.levels[47].difficulty[1].zombieDamage = 40;
        db.levels[47].difficulty[2].zombieDamage = 41;
        db.levels[48].difficulty[0].zombieDamage = 22;
        db.levels[48].difficulty[1].zombieDamage = 45;
        db.levels[48].difficulty[2].zombieDamage = 46;
        db.levels[49].difficulty[0].zombieDamage = 25;
        db.levels[49].difficulty[1].zombieDamage = 50;
        // The last slot 2 is 55, five above slot 1, the largest gap between slot 1 and slot 2 in
        // the table.
        db.levels[49].difficulty[2].zombieDamage = 55;
    }

    /// <summary>
    /// Fills zombieHealth for all 150 difficulty entries. Every row keeps the ratio 1 : 3 : 4.5
    /// across slots 0, 1 and 2; entry 0 holds 150, then 150 × 3 = 450 and 150 × 4.5 = 675. Slot 0
    /// is always a multiple of 50, so the 4.5 factor still gives a whole number. Slot 0 stays the
    /// same over runs of three to five entries and rises by 50 or 100 between runs, from 150 up to
    /// 900.
    /// </summary>
    void        InitZombieHealth()
    {
        // The first run, entries 0 to 3, shares 150, 450 and 675.
        db.levels[0].difficulty[0].zombieHealth = 150;
        db.levels[0].difficulty[1].zombieHealth = 450;
        db.levels[0].difficulty[2].zombieHealth = 675;
        db.levels[1].difficulty[0].zombieHealth = 150;
        db.levels[1].difficulty[1].zombieHealth = 450;
        db.levels[1].difficulty[2].zombieHealth = 675;
        db.levels[2].difficulty[0].zombieHealth = 150;
        db.levels[2].difficulty[1].zombieHealth = 450;
        db.levels[2].difficulty[2].zombieHealth = 675;
        db.levels[3].difficulty[0].zombieHealth = 150;
        db.levels[3].difficulty[1].zombieHealth = 450;
        db.levels[3].difficulty[2].zombieHealth = 675;
        // Entry 4 starts the 200 run (600 and 900 in the other slots), which lasts five entries,
        // through entry 8.
        db.levels[4].difficulty[0].zombieHealth = 200;
        db.levels[4].difficulty[1].zombieHealth = 600;
        db.levels[4].difficulty[2].zombieHealth = 900;
        db.levels[5].difficulty[0].zombieHealth = 200;
        db.levels[5].difficulty[1].zombieHealth = 600;
        db.levels[5].difficulty[2].zombieHealth = 900;
        db.levels[6].difficulty[0].zombieHealth = 200;
        db.levels[6].difficulty[1].zombieHealth = 600;
        db.levels[6].difficulty[2].zombieHealth = 900;
        db.levels[7].difficulty[0].zombieHealth = 200;
        db.levels[7].difficulty[1].zombieHealth = 600;
        db.levels[7].difficulty[2].zombieHealth = 900;
        db.levels[8].difficulty[0].zombieHealth = 200;
        db.levels[8].difficulty[1].zombieHealth = 600;
        db.levels[8].difficulty[2].zombieHealth = 900;
        // 250 run for entries 9 to 13: 250 × 3 = 750 and 250 × 4.5 = 1125.
        db.levels[9].difficulty[0].zombieHealth = 250;
        db.levels[9].difficulty[1].zombieHealth = 750;
        db.levels[9].difficulty[2].zombieHealth = 1125;
        db.levels[10].difficulty[0].zombieHealth = 250;
        db.levels[10].difficulty[1].zombieHealth = 750;
        db.levels[10].difficulty[2].zombieHealth = 1125;
        db.levels[11].difficulty[0].zombieHealth = 250;
        db.levels[11].difficulty[1].zombieHealth = 750;
        db.levels[11].difficulty[2].zombieHealth = 1125;
        db.levels[12].difficulty[0].zombieHealth = 250;
        db.levels[12].difficulty[1].zombieHealth = 750;
        db.levels[12].difficulty[2].zombieHealth = 1125;
        db.levels[13].difficulty[0].zombieHealth = 250;
        db.levels[13].difficulty[1].zombieHealth = 750;
        db.levels[13].difficulty[2].zombieHealth = 1125;
        // The 300 run lasts only three entries, 14 to 16.
        db.levels[14].difficulty[0].zombieHealth = 300;
        db.levels[14].difficulty[1].zombieHealth = 900;
        db.levels[14].difficulty[2].zombieHealth = 1350;
        db.levels[15].difficulty[0].zombieHealth = 300;
        db.levels[15].difficulty[1].zombieHealth = 900;
        db.levels[15].difficulty[2].zombieHealth = 1350;
        db.levels[16].difficulty[0].zombieHealth = 300;
        db.levels[16].difficulty[1].zombieHealth = 900;
        db.levels[16].difficulty[2].zombieHealth = 1350;
        // 350, 1050 and 1575 for entries 17 to 20.
        db.levels[17].difficulty[0].zombieHealth = 350;
        db.levels[17].difficulty[1].zombieHealth = 1050;
        db.levels[17].difficulty[2].zombieHealth = 1575;
        db.levels[18].difficulty[0].zombieHealth = 350;
        db.levels[18].difficulty[1].zombieHealth = 1050;
        db.levels[18].difficulty[2].zombieHealth = 1575;
        db.levels[19].difficulty[0].zombieHealth = 350;
        db.levels[19].difficulty[1].zombieHealth = 1050;
        db.levels[19].difficulty[2].zombieHealth = 1575;
        db.levels[20].difficulty[0].zombieHealth = 350;
        db.levels[20].difficulty[1].zombieHealth = 1050;
        db.levels[20].difficulty[2].zombieHealth = 1575;
        // 400 run for entries 21 to 24, the last +50 step before the two +100 steps that follow.
        db.levels[21].difficulty[0].zombieHealth = 400;
        db.levels[21].difficulty[1].zombieHealth = 1200;
        db.levels[21].difficulty[2].zombieHealth = 1800;
        db.levels[22].difficulty[0].zombieHealth = 400;
        db.levels[22].difficulty[1].zombieHealth = 1200;
        db.levels[22].difficulty[2].zombieHealth = 1800;
        db.levels[23].difficulty[0].zombieHealth = 400;
        db.levels[23].difficulty[1].zombieHealth = 1200;
        db.levels[23].difficulty[2].zombieHealth = 1800;
        db.levels[24].difficulty[0].zombieHealth = 400;
        db.levels[24].difficulty[1].zombieHealth = 1200;
        db.levels[24].difficulty[2].zombieHealth = 1800;
        // A 100 step instead of 50: entry 25 starts the 500 run, so slot 2 jumps from 1800 to
        // 2250.
        db.levels[25].difficulty[0].zombieHealth = 500;
        db.levels[25].difficulty[1].zombieHealth = 1500;
        db.levels[25].difficulty[2].zombieHealth = 2250;
        db.levels[26].difficulty[0].zombieHealth = 500;
        db.levels[26].difficulty[1].zombieHealth = 1500;
        db.levels[26].difficulty[2].zombieHealth = 2250;
        db.levels[27].difficulty[0].zombieHealth = 500;
        db.levels[27].difficulty[1].zombieHealth = 1500;
        db.levels[27].difficulty[2].zombieHealth = 2250;
        db.levels[28].difficulty[0].zombieHealth = 500;
        db.levels[28].difficulty[1].zombieHealth = 1500;
        db.levels[28].difficulty[2].zombieHealth = 2250;
        // Another 100 step, 500 to 600, for entries 29 to 32; the next run goes back to a 50 step.
        db.levels[29].difficulty[0].zombieHealth = 600;
        db.levels[29].difficulty[1].zombieHealth = 1800;
        db.levels[29].difficulty[2].zombieHealth = 2700;
        db.levels[30].difficulty[0].zombieHealth = 600;
        db.levels[30].difficulty[1].zombieHealth = 1800;
        db.levels[30].difficulty[2].zombieHealth = 2700;
        db.levels[31].difficulty[0].zombieHealth = 600;
        db.levels[31].difficulty[1].zombieHealth = 1800;
        db.levels[31].difficulty[2].zombieHealth = 2700;
        db.levels[32].difficulty[0].zombieHealth = 600;
        db.levels[32].difficulty[1].zombieHealth = 1800;
        db.levels[32].difficulty[2].zombieHealth = 2700;
        // 650 for entries 33 to 36, a 50 step again.
        db.levels[33].difficulty[0].zombieHealth = 650;
        db.levels[33].difficulty[1].zombieHealth = 1950;
        db.levels[33].difficulty[2].zombieHealth = 2925;
        db.levels[34].difficulty[0].zombieHealth = 650;
        db.levels[34].difficulty[1].zombieHealth = 1950;
        db.levels[34].difficulty[2].zombieHealth = 2925;
        db.levels[35].difficulty[0].zombieHealth = 650;
        db.levels[35].difficulty[1].zombieHealth = 1950;
        db.levels[35].difficulty[2].zombieHealth = 2925;
        db.levels[36].difficulty[0].zombieHealth = 650;
        db.levels[36].difficulty[1].zombieHealth = 1950;
        db.levels[36].difficulty[2].zombieHealth = 2925;
        // 700 for entries 37 to 39, 750 for 40 to 42 and 800 for 43 to 45: three-entry runs, each
        // 50 apart.
        db.levels[37].difficulty[0].zombieHealth = 700;
        db.levels[37].difficulty[1].zombieHealth = 2100;
        db.levels[37].difficulty[2].zombieHealth = 3150;
        db.levels[38].difficulty[0].zombieHealth = 700;
        db.levels[38].difficulty[1].zombieHealth = 2100;
        db.levels[38].difficulty[2].zombieHealth = 3150;
        db.levels[39].difficulty[0].zombieHealth = 700;
        db.levels[39].difficulty[1].zombieHealth = 2100;
        db.levels[39].difficulty[2].zombieHealth = 3150;
        db.levels[40].difficulty[0].zombieHealth = 750;
        db.levels[40].difficulty[1].zombieHealth = 2250;
        db.levels[40].difficulty[2].zombieHealth = 3375;
        db.levels[41].difficulty[0].zombieHealth = 750;
        db.levels[41].difficulty[1].zombieHealth = 2250;
        db.levels[41].difficulty[2].zombieHealth = 3375;
        db.levels[42].difficulty[0].zombieHealth = 750;
        db.levels[42].difficulty[1].zombieHealth = 2250;
        db.levels[42].difficulty[2].zombieHealth = 3375;
        db.levels[43].difficulty[0].zombieHealth = 800;
        db.levels[43].difficulty[1].zombieHealth = 2400;
        db.levels[43].difficulty[2].zombieHealth = 3600;
        db.levels[44].difficulty[0].zombieHealth = 800;
        db.levels[44].difficulty[1].zombieHealth = 2400;
        db.levels[44].difficulty[2].zombieHealth = 3600;
        db.levels[45].difficulty[0].zombieHealth = 800;
        db.levels[45].difficulty[1].zombieHealth = 2400;
        db.levels[45].difficulty[2].zombieHealth = 3600;
        // The last run, entries 46 to 49, is 100 above 800 and holds 900, 2700 and 4050 to the end
        // of the table.
        db.levels[46].difficulty[0].zombieHealth = 900;
        db.levels[46].difficulty[1].zombieHealth = 2700;
        db.levels[46].difficulty[2].zombieHealth = 4050;
        db.levels[47].difficulty[0].zombieHealth = 900;
        db.levels[47].difficulty[1].zombieHealth = 2700;
        db.levels[47].difficulty[2].zombieHealth = 4050;
        db.levels[48].difficulty[0].zombieHealth = 900;
        db.levels[48].difficulty[1].zombieHealth = 2700;
        db.levels[48].difficulty[2].zombieHealth = 4050;
        db.levels[49].difficulty[0].zombieHealth = 900;
        db.levels[49].difficulty[1].zombieHealth = 2700;
        db.levels[49].difficulty[2].zombieHealth = 4050;
    }

    /// <summary>
    /// Fills moneyWon for every level and slot. For entries 0 to 47, slot 1 is twice slot 0 and
    /// slot 2 three times slot 0; entry 10 gives 750, 1500 and 2250. Slot 0 starts at 250 and grows
    /// by 50 per entry up to 1250 at entry 20, then mostly by 100. The last two entries follow
    /// neither the step nor the ratios.
    /// </summary>
    void        InitMoneyWon()
    {
        // Entry n up to 20 holds 250 + 50 × n in slot 0, so entry 12 holds 850.
        db.levels[0].difficulty[0].moneyWon = 250;
        db.levels[0].difficulty[1].moneyWon = 500;
        db.levels[0].difficulty[2].moneyWon = 750;
        db.levels[1].difficulty[0].moneyWon = 300;
        db.levels[1].difficulty[1].moneyWon = 600;
        db.levels[1].difficulty[2].moneyWon = 900;
        db.levels[2].difficulty[0].moneyWon = 350;
        db.levels[2].difficulty[1].moneyWon = 700;
        db.levels[2].difficulty[2].moneyWon = 1050;
        db.levels[3].difficulty[0].moneyWon = 400;
        db.levels[3].difficulty[1].moneyWon = 800;
        db.levels[3].difficulty[2].moneyWon = 1200;
        db.levels[4].difficulty[0].moneyWon = 450;
        db.levels[4].difficulty[1].moneyWon = 900;
        db.levels[4].difficulty[2].moneyWon = 1350;
        db.levels[5].difficulty[0].moneyWon = 500;
        db.levels[5].difficulty[1].moneyWon = 1000;
        db.levels[5].difficulty[2].moneyWon = 1500;
        db.levels[6].difficulty[0].moneyWon = 550;
        db.levels[6].difficulty[1].moneyWon = 1100;
        db.levels[6].difficulty[2].moneyWon = 1650;
        db.levels[7].difficulty[0].moneyWon = 600;
        db.levels[7].difficulty[1].moneyWon = 1200;
        db.levels[7].difficulty[2].moneyWon = 1800;
        db.levels[8].difficulty[0].moneyWon = 650;
        db.levels[8].difficulty[1].moneyWon = 1300;
        db.levels[8].difficulty[2].moneyWon = 1950;
        db.levels[9].difficulty[0].moneyWon = 700;
        db.levels[9].difficulty[1].moneyWon = 1400;
        db.levels[9].difficulty[2].moneyWon = 2100;
        db.levels[10].difficulty[0].moneyWon = 750;
        db.levels[10].difficulty[1].moneyWon = 1500;
        db.levels[10].difficulty[2].moneyWon = 2250;
        db.levels[11].difficulty[0].moneyWon = 800;
        db.levels[11].difficulty[1].moneyWon = 1600;
        db.levels[11].difficulty[2].moneyWon = 2400;
        db.levels[12].difficulty[0].moneyWon = 850;
        db.levels[12].difficulty[1].moneyWon = 1700;
        db.levels[12].difficulty[2].moneyWon = 2550;
        db.levels[13].difficulty[0].moneyWon = 900;
        db.levels[13].difficulty[1].moneyWon = 1800;
        db.levels[13].difficulty[2].moneyWon = 2700;
        db.levels[14].difficulty[0].moneyWon = 950;
        db.levels[14].difficulty[1].moneyWon = 1900;
        db.levels[14].difficulty[2].moneyWon = 2850;
        db.levels[15].difficulty[0].moneyWon = 1000;
        db.levels[15].difficulty[1].moneyWon = 2000;
        db.levels[15].difficulty[2].moneyWon = 3000;
        db.levels[16].difficulty[0].moneyWon = 1050;
        db.levels[16].difficulty[1].moneyWon = 2100;
        db.levels[16].difficulty[2].moneyWon = 3150;
        db.levels[17].difficulty[0].moneyWon = 1100;
        db.levels[17].difficulty[1].moneyWon = 2200;
        db.levels[17].difficulty[2].moneyWon = 3300;
        db.levels[18].difficulty[0].moneyWon = 1150;
        db.levels[18].difficulty[1].moneyWon = 2300;
        db.levels[18].difficulty[2].moneyWon = 3450;
        db.levels[19].difficulty[0].moneyWon = 1200;
        db.levels[19].difficulty[1].moneyWon = 2400;
        db.levels[19].difficulty[2].moneyWon = 3600;
        db.levels[20].difficulty[0].moneyWon = 1250;
        db.levels[20].difficulty[1].moneyWon = 2500;
        db.levels[20].difficulty[2].moneyWon = 3750;
        // The step doubles here: 1250 + 100 = 1350, and 100 per entry continues through 2350 at
        // entry 31.
        db.levels[21].difficulty[0].moneyWon = 1350;
        db.levels[21].difficulty[1].moneyWon = 2700;
        db.levels[21].difficulty[2].moneyWon = 4050;
        db.levels[22].difficulty[0].moneyWon = 1450;
        db.levels[22].difficulty[1].moneyWon = 2900;
        db.levels[22].difficulty[2].moneyWon = 4350;
        db.levels[23].difficulty[0].moneyWon = 1550;
        db.levels[23].difficulty[1].moneyWon = 3100;
        db.levels[23].difficulty[2].moneyWon = 4650;
        db.levels[24].difficulty[0].moneyWon = 1650;
        db.levels[24].difficulty[1].moneyWon = 3300;
        db.levels[24].difficulty[2].moneyWon = 4950;
        db.levels[25].difficulty[0].moneyWon = 1750;
        db.levels[25].difficulty[1].moneyWon = 3500;
        db.levels[25].difficulty[2].moneyWon = 5250;
        db.levels[26].difficulty[0].moneyWon = 1850;
        db.levels[26].difficulty[1].moneyWon = 3700;
        db.levels[26].difficulty[2].moneyWon = 5550;
        db.levels[27].difficulty[0].moneyWon = 1950;
        db.levels[27].difficulty[1].moneyWon = 3900;
        db.levels[27].difficulty[2].moneyWon = 5850;
        db.levels[28].difficulty[0].moneyWon = 2050;
        db.levels[28].difficulty[1].moneyWon = 4100;
        db.levels[28].difficulty[2].moneyWon = 6150;
        db.levels[29].difficulty[0].moneyWon = 2150;
        db.levels[29].difficulty[1].moneyWon = 4300;
        db.levels[29].difficulty[2].moneyWon = 6450;
        db.levels[30].difficulty[0].moneyWon = 2250;
        db.levels[30].difficulty[1].moneyWon = 4500;
        db.levels[30].difficulty[2].moneyWon = 6750;
        db.levels[31].difficulty[0].moneyWon = 2350;
        db.levels[31].difficulty[1].moneyWon = 4700;
        db.levels[31].difficulty[2].moneyWon = 7050;
        // Entry 32 rises by 150 rather than 100, from 2350 to 2500. From there the 100 step
        // continues up to 4000 at entry 47.
        db.levels[32].difficulty[0].moneyWon = 2500;
        db.levels[32].difficulty[1].moneyWon = 5000;
        db.levels[32].difficulty[2].moneyWon = 7500;
        db.levels[33].difficulty[0].moneyWon = 2600;
        db.levels[33].difficulty[1].moneyWon = 5200;
        db.levels[33].difficulty[2].moneyWon = 7800;
        db.levels[34].difficulty[0].moneyWon = 2700;
        db.levels[34].difficulty[1].moneyWon = 5400;
        db.levels[34].difficulty[2].moneyWon = 8100;
        db.levels[35].difficulty[0].moneyWon = 2800;
        db.levels[35].difficulty[1].moneyWon = 5600;
        db.levels[35].difficulty[2].moneyWon = 8400;
        db.levels[36].difficulty[0].moneyWon = 2900;
        db.levels[36].difficulty[1].moneyWon = 5800;
        db.levels[36].difficulty[2].moneyWon = 8700;
        db.levels[37].difficulty[0].moneyWon = 3000;
        db.levels[37].difficulty[1].moneyWon = 6000;
        db.levels[37].difficulty[2].moneyWon = 9000;
        db.levels[38].difficulty[0].moneyWon = 3100;
        db.levels[38].difficulty[1].moneyWon = 6200;
        db.levels[38].difficulty[2].moneyWon = 9300;
        db.levels[39].difficulty[0].moneyWon = 3200;
        db.levels[39].difficulty[1].moneyWon = 6400;
        db.levels[39].difficulty[2].moneyWon = 9600;
        db.levels[40].difficulty[0].moneyWon = 3300;
        db.levels[40].difficulty[1].moneyWon = 6600;
        db.levels[40].difficulty[2].moneyWon = 9900;
        // Entry 41 gives the first five-digit slot 2 value, 3 × 3400 = 10200.
        db.levels[41].difficulty[0].moneyWon = 3400;
        db.levels[41].difficulty[1].moneyWon = 6800;
        db.levels[41].difficulty[2].moneyWon = 10200;
        db.levels[42].difficulty[0].moneyWon = 3500;
        db.levels[42].difficulty[1].moneyWon = 7000;
        db.levels[42].difficulty[2].moneyWon = 10500;
        db.levels[43].difficulty[0].moneyWon = 3600;
        db.levels[43].difficulty[1].moneyWon = 7200;
        db.levels[43].difficulty[2].moneyWon = 10800;
        db.levels[44].difficulty[0].moneyWon = 3700;
        db.levels[44].difficulty[1].moneyWon = 7400;
        db.levels[44].difficulty[2].moneyWon = 11100;
        db.levels[45].difficulty[0].moneyWon = 3800;
        db.levels[45].difficulty[1].moneyWon = 7600;
        db.levels[45].difficulty[2].moneyWon = 11400;
        db.levels[46].difficulty[0].moneyWon = 3900;
        db.levels[46].difficulty[1].moneyWon = 7800;
        db.levels[46].difficulty[2].moneyWon = 11700;
        db.levels[47].difficulty[0].moneyWon = 4000;
        db.levels[47].difficulty[1].moneyWon = 8000;
        db.levels[47].difficulty[2].moneyWon = 12000;
        // Entry 48 keeps the doubling in slot 1 (9000), but slot 2 is 12150, which is 2.7 times
        // slot 0 rather than three times.
        db.levels[48].difficulty[0].moneyWon = 4500;
        db.levels[48].difficulty[1].moneyWon = 9000;
        db.levels[48].difficulty[2].moneyWon = 12150;
        // Entry 49 jumps from 4500 to 10000 in slot 0 and gives slots 0 and 1 the same value, so
        // for this entry slot 1 pays no more than slot 0; slot 2 is 15000.
        db.levels[49].difficulty[0].moneyWon = 10000;
        db.levels[49].difficulty[1].moneyWon = 10000;
        db.levels[49].difficulty[2].moneyWon = 15000;
    }

    /// <summary>
    /// Fills moneyPickup for every level and slot. Through entry 20, each value is exactly a tenth
    /// of the moneyWon value at the same position; for example, entry 20 slot 2 holds 3750 / 10 =
    /// 375. After that, slot 0 keeps growing by 5 per entry while moneyWon grows by 100, so the
    /// tenth relation no longer holds. Slot 1 is twice and slot 2 three times slot 0 through entry
    /// 45.
    /// </summary>
    void        InitMoneyPickup()
    {
        // Slot 0 of entry n holds 25 + 5 × n through entry 46; entry 30 gives 25 + 150 = 175.
        db.levels[0].difficulty[0].moneyPickup = 25;
        db.levels[0].difficulty[1].moneyPickup = 50;
        db.levels[0].difficulty[2].moneyPickup = 75;
        db.levels[1].difficulty[0].moneyPickup = 30;
        db.levels[1].difficulty[1].moneyPickup = 60;
        db.levels[1].difficulty[2].moneyPickup = 90;
        db.levels[2].difficulty[0].moneyPickup = 35;
        db.levels[2].difficulty[1].moneyPickup = 70;
        db.levels[2].difficulty[2].moneyPickup = 105;
        db.levels[3].difficulty[0].moneyPickup = 40;
        db.levels[3].difficulty[1].moneyPickup = 80;
        db.levels[3].difficulty[2].moneyPickup = 120;
        db.levels[4].difficulty[0].moneyPickup = 45;
        db.levels[4].difficulty[1].moneyPickup = 90;
        db.levels[4].difficulty[2].moneyPickup = 135;
        db.levels[5].difficulty[0].moneyPickup = 50;
        db.levels[5].difficulty[1].moneyPickup = 100;
        db.levels[5].difficulty[2].moneyPickup = 150;
        db.levels[6].difficulty[0].moneyPickup = 55;
        db.levels[6].difficulty[1].moneyPickup = 110;
        db.levels[6].difficulty[2].moneyPickup = 165;
        db.levels[7].difficulty[0].moneyPickup = 60;
        db.levels[7].difficulty[1].moneyPickup = 120;
        db.levels[7].difficulty[2].moneyPickup = 180;
        db.levels[8].difficulty[0].moneyPickup = 65;
        db.levels[8].difficulty[1].moneyPickup = 130;
        db.levels[8].difficulty[2].moneyPickup = 195;
        db.levels[9].difficulty[0].moneyPickup = 70;
        db.levels[9].difficulty[1].moneyPickup = 140;
        db.levels[9].difficulty[2].moneyPickup = 210;
        db.levels[10].difficulty[0].moneyPickup = 75;
        db.levels[10].difficulty[1].moneyPickup = 150;
        db.levels[10].difficulty[2].moneyPickup = 225;
        db.levels[11].difficulty[0].moneyPickup = 80;
        db.levels[11].difficulty[1].moneyPickup = 160;
        db.levels[11].difficulty[2].moneyPickup = 240;
        db.levels[12].difficulty[0].moneyPickup = 85;
        db.levels[12].difficulty[1].moneyPickup = 170;
        db.levels[12].difficulty[2].moneyPickup = 255;
        db.levels[13].difficulty[0].moneyPickup = 90;
        db.levels[13].difficulty[1].moneyPickup = 180;
        db.levels[13].difficulty[2].moneyPickup = 270;
        db.levels[14].difficulty[0].moneyPickup = 95;
        db.levels[14].difficulty[1].moneyPickup = 190;
        db.levels[14].difficulty[2].moneyPickup = 285;
        // Entry 15 holds 100, 200 and 300, a tenth of the 1000, 2000, 3000 moneyWon row.
        db.levels[15].difficulty[0].moneyPickup = 100;
        db.levels[15].difficulty[1].moneyPickup = 200;
        db.levels[15].difficulty[2].moneyPickup = 300;
        db.levels[16].difficulty[0].moneyPickup = 105;
        db.levels[16].difficulty[1].moneyPickup = 210;
        db.levels[16].difficulty[2].moneyPickup = 315;
        db.levels[17].difficulty[0].moneyPickup = 110;
        db.levels[17].difficulty[1].moneyPickup = 220;
        db.levels[17].difficulty[2].moneyPickup = 330;
        db.levels[18].difficulty[0].moneyPickup = 115;
        db.levels[18].difficulty[1].moneyPickup = 230;
        db.levels[18].difficulty[2].moneyPickup = 345;
        db.levels[19].difficulty[0].moneyPickup = 120;
        db.levels[19].difficulty[1].moneyPickup = 240;
        db.levels[19].difficulty[2].moneyPickup = 360;
        db.levels[20].difficulty[0].moneyPickup = 125;
        db.levels[20].difficulty[1].moneyPickup = 250;
        db.levels[20].difficulty[2].moneyPickup = 375;
        // First entry that is not a tenth of moneyWon: moneyWon slot 0 is 1350 here, a tenth of
        // which is 135, while this row holds 130.
        db.levels[21].difficulty[0].moneyPickup = 130;
        db.levels[21].difficulty[1].moneyPickup = 260;
        db.levels[21].difficulty[2].moneyPickup = 390;
        db.levels[22].difficulty[0].moneyPickup = 135;
        db.levels[22].difficulty[1].moneyPickup = 270;
        db.levels[22].difficulty[2].moneyPickup = 405;
        db.levels[23].difficulty[0].moneyPickup = 140;
        db.levels[23].difficulty[1].moneyPickup = 280;
        db.levels[23].difficulty[2].moneyPickup = 420;
        db.levels[24].difficulty[0].moneyPickup = 145;
        db.levels[24].difficulty[1].moneyPickup = 290;
        db.levels[24].difficulty[2].moneyPickup = 435;
        db.levels[25].difficulty[0].moneyPickup = 150;
        db.levels[25].difficulty[1].moneyPickup = 300;
        db.levels[25].difficulty[2].moneyPickup = 450;
        db.levels[26].difficulty[0].moneyPickup = 155;
        db.levels[26].difficulty[1].moneyPickup = 310;
        db.levels[26].difficulty[2].moneyPickup = 465;
        db.levels[27].difficulty[0].moneyPickup = 160;
        db.levels[27].difficulty[1].moneyPickup = 320;
        db.levels[27].difficulty[2].moneyPickup = 480;
        db.levels[28].difficulty[0].moneyPickup = 165;
        db.levels[28].difficulty[1].moneyPickup = 330;
        db.levels[28].difficulty[2].moneyPickup = 495;
        db.levels[29].difficulty[0].moneyPickup = 170;
        db.levels[29].difficulty[1].moneyPickup = 340;
        db.levels[29].difficulty[2].moneyPickup = 510;
        db.levels[30].difficulty[0].moneyPickup = 175;
        db.levels[30].difficulty[1].moneyPickup = 350;
        db.levels[30].difficulty[2].moneyPickup = 525;
        db.levels[31].difficulty[0].moneyPickup = 180;
        db.levels[31].difficulty[1].moneyPickup = 360;
        db.levels[31].difficulty[2].moneyPickup = 540;
        db.levels[32].difficulty[0].moneyPickup = 185;
        db.levels[32].difficulty[1].moneyPickup = 370;
        db.levels[32].difficulty[2].moneyPickup = 555;
        db.levels[33].difficulty[0].moneyPickup = 190;
        db.levels[33].difficulty[1].moneyPickup = 380;
        db.levels[33].difficulty[2].moneyPickup = 570;
        db.levels[34].difficulty[0].moneyPickup = 195;
        db.levels[34].difficulty[1].moneyPickup = 390;
        db.levels[34].difficulty[2].moneyPickup = 585;
        db.levels[35].difficulty[0].moneyPickup = 200;
        db.levels[35].difficulty[1].moneyPickup = 400;
        db.levels[35].difficulty[2].moneyPickup = 600;
        db.levels[36].difficulty[0].moneyPickup = 205;
        db.levels[36].difficulty[1].moneyPickup = 410;
        db.levels[36].difficulty[2].moneyPickup = 615;
        db.levels[37].difficulty[0].moneyPickup = 210;
        db.levels[37].difficulty[1].moneyPickup = 420;
        db.levels[37].difficulty[2].moneyPickup = 630;
        db.levels[38].difficulty[0].moneyPickup = 215;
        db.levels[38].difficulty[1].moneyPickup = 430;
        db.levels[38].difficulty[2].moneyPickup = 645;
        db.levels[39].difficulty[0].moneyPickup = 220;
        db.levels[39].difficulty[1].moneyPickup = 440;
        db.levels[39].difficulty[2].moneyPickup = 660;
        db.levels[40].difficulty[0].moneyPickup = 225;
        db.levels[40].difficulty[1].moneyPickup = 450;
        db.levels[40].difficulty[2].moneyPickup = 675;
        db.levels[41].difficulty[0].moneyPickup = 230;
        db.levels[41].difficulty[1].moneyPickup = 460;
        db.levels[41].difficulty[2].moneyPickup = 690;
        db.levels[42].difficulty[0].moneyPickup = 235;
        db.levels[42].difficulty[1].moneyPickup = 470;
        db.levels[42].difficulty[2].moneyPickup = 705;
        db.levels[43].difficulty[0].moneyPickup = 240;
        db.levels[43].difficulty[1].moneyPickup = 480;
        db.levels[43].difficulty[2].moneyPickup = 720;
        db.levels[44].difficulty[0].moneyPickup = 245;
        db.levels[44].difficulty[1].moneyPickup = 490;
        db.levels[44].difficulty[2].moneyPickup = 735;
        // Entry 45 is the last row where slot 1 is twice and slot 2 three times slot 0 (250, 500,
        // 750).
        db.levels[45].difficulty[0].moneyPickup = 250;
        db.levels[45].difficulty[1].moneyPickup = 500;
        db.levels[45].difficulty[2].moneyPickup = 750;
        db.levels[46].difficulty[0].moneyPickup = 255;
        // Entry 46 slot 0 is still on the +5 series at 255, but slot 1 is 550 instead of 510 and
        // slot 2 is 775 instead of 765.
        db.levels[46].difficulty[1].moneyPickup = 550;
        db.levels[46].difficulty[2].moneyPickup = 775;
        // From entry 47, slot 0 leaves the +5 series too: 275, 300 and 325 for the last three
        // entries, each row with its own slot 1 and slot 2 values.
        db.levels[47].difficulty[0].moneyPickup = 275;
        db.levels[47].difficulty[1].moneyPickup = 600;
        db.levels[47].difficulty[2].moneyPickup = 900;
        db.levels[48].difficulty[0].moneyPickup = 300;
        db.levels[48].difficulty[1].moneyPickup = 675;
        db.levels[48].difficulty[2].moneyPickup = 1050;
        db.levels[49].difficulty[0].moneyPickup = 325;
        db.levels[49].difficulty[1].moneyPickup = 750;
        db.levels[49].difficulty[2].moneyPickup = 1200;
    }

    /// <summary>
    /// Fills moneyPrize for every level and slot. Slot 0 of entry n is 50 + 25 × n through entry
    /// 48, so entry 20 holds 550. Slot 1 is twice slot 0 through entry 48, and slot 2 is three
    /// times slot 0 through entry 46. The last rows leave these series, as noted below.
    /// </summary>
    void        InitMoneyPrize()
    {
        // Base row 50, 100, 150. While the series hold, each later entry adds 25, 50 and 75 to the
        // three slots.
        db.levels[0].difficulty[0].moneyPrize = 50;
        db.levels[0].difficulty[1].moneyPrize = 100;
        db.levels[0].difficulty[2].moneyPrize = 150;
        db.levels[1].difficulty[0].moneyPrize = 75;
        db.levels[1].difficulty[1].moneyPrize = 150;
        db.levels[1].difficulty[2].moneyPrize = 225;
        db.levels[2].difficulty[0].moneyPrize = 100;
        db.levels[2].difficulty[1].moneyPrize = 200;
        db.levels[2].difficulty[2].moneyPrize = 300;
        db.levels[3].difficulty[0].moneyPrize = 125;
        db.levels[3].difficulty[1].moneyPrize = 250;
        db.levels[3].difficulty[2].moneyPrize = 375;
        db.levels[4].difficulty[0].moneyPrize = 150;
        db.levels[4].difficulty[1].moneyPrize = 300;
        db.levels[4].difficulty[2].moneyPrize = 450;
        db.levels[5].difficulty[0].moneyPrize = 175;
        db.levels[5].difficulty[1].moneyPrize = 350;
        db.levels[5].difficulty[2].moneyPrize = 525;
        db.levels[6].difficulty[0].moneyPrize = 200;
        db.levels[6].difficulty[1].moneyPrize = 400;
        db.levels[6].difficulty[2].moneyPrize = 600;
        db.levels[7].difficulty[0].moneyPrize = 225;
        db.levels[7].difficulty[1].moneyPrize = 450;
        db.levels[7].difficulty[2].moneyPrize = 675;
        db.levels[8].difficulty[0].moneyPrize = 250;
        db.levels[8].difficulty[1].moneyPrize = 500;
        db.levels[8].difficulty[2].moneyPrize = 750;
        db.levels[9].difficulty[0].moneyPrize = 275;
        db.levels[9].difficulty[1].moneyPrize = 550;
        db.levels[9].difficulty[2].moneyPrize = 825;
        db.levels[10].difficulty[0].moneyPrize = 300;
        db.levels[10].difficulty[1].moneyPrize = 600;
        db.levels[10].difficulty[2].moneyPrize = 900;
        db.levels[11].difficulty[0].moneyPrize = 325;
        db.levels[11].difficulty[1].moneyPrize = 650;
        db.levels[11].difficulty[2].moneyPrize = 975;
        db.levels[12].difficulty[0].moneyPrize = 350;
        db.levels[12].difficulty[1].moneyPrize = 700;
        db.levels[12].difficulty[2].moneyPrize = 1050;
        db.levels[13].difficulty[0].moneyPrize = 375;
        db.levels[13].difficulty[1].moneyPrize = 750;
        db.levels[13].difficulty[2].moneyPrize = 1125;
        // Entry 14: 50 + 25 × 14 = 400, then 800 and 1200.
        db.levels[14].difficulty[0].moneyPrize = 400;
        db.levels[14].difficulty[1].moneyPrize = 800;
        db.levels[14].difficulty[2].moneyPrize = 1200;
        db.levels[15].difficulty[0].moneyPrize = 425;
        db.levels[15].difficulty[1].moneyPrize = 850;
        db.levels[15].difficulty[2].moneyPrize = 1275;
        db.levels[16].difficulty[0].moneyPrize = 450;
        db.levels[16].difficulty[1].moneyPrize = 900;
        db.levels[16].difficulty[2].moneyPrize = 1350;
        db.levels[17].difficulty[0].moneyPrize = 475;
        db.levels[17].difficulty[1].moneyPrize = 950;
        db.levels[17].difficulty[2].moneyPrize = 1425;
        db.levels[18].difficulty[0].moneyPrize = 500;
        db.levels[18].difficulty[1].moneyPrize = 1000;
        db.levels[18].difficulty[2].moneyPrize = 1500;
        db.levels[19].difficulty[0].moneyPrize = 525;
        db.levels[19].difficulty[1].moneyPrize = 1050;
        db.levels[19].difficulty[2].moneyPrize = 1575;
        db.levels[20].difficulty[0].moneyPrize = 550;
        db.levels[20].difficulty[1].moneyPrize = 1100;
        db.levels[20].difficulty[2].moneyPrize = 1650;
        db.levels[21].difficulty[0].moneyPrize = 575;
        db.levels[21].difficulty[1].moneyPrize = 1150;
        db.levels[21].difficulty[2].moneyPrize = 1725;
        db.levels[22].difficulty[0].moneyPrize = 600;
        db.levels[22].difficulty[1].moneyPrize = 1200;
        db.levels[22].difficulty[2].moneyPrize = 1800;
        db.levels[23].difficulty[0].moneyPrize = 625;
        db.levels[23].difficulty[1].moneyPrize = 1250;
        db.levels[23].difficulty[2].moneyPrize = 1875;
        db.levels[24].difficulty[0].moneyPrize = 650;
        db.levels[24].difficulty[1].moneyPrize = 1300;
        db.levels[24].difficulty[2].moneyPrize = 1950;
        db.levels[25].difficulty[0].moneyPrize = 675;
        db.levels[25].difficulty[1].moneyPrize = 1350;
        db.levels[25].difficulty[2].moneyPrize = 2025;
        db.levels[26].difficulty[0].moneyPrize = 700;
        db.levels[26].difficulty[1].moneyPrize = 1400;
        db.levels[26].difficulty[2].moneyPrize = 2100;
        db.levels[27].difficulty[0].moneyPrize = 725;
        db.levels[27].difficulty[1].moneyPrize = 1450;
        db.levels[27].difficulty[2].moneyPrize = 2175;
        db.levels[28].difficulty[0].moneyPrize = 750;
        db.levels[28].difficulty[1].moneyPrize = 1500;
        db.levels[28].difficulty[2].moneyPrize = 2250;
        db.levels[29].difficulty[0].moneyPrize = 775;
        db.levels[29].difficulty[1].moneyPrize = 1550;
        db.levels[29].difficulty[2].moneyPrize = 2325;
        db.levels[30].difficulty[0].moneyPrize = 800;
        db.levels[30].difficulty[1].moneyPrize = 1600;
        db.levels[30].difficulty[2].moneyPrize = 2400;
        db.levels[31].difficulty[0].moneyPrize = 825;
        db.levels[31].difficulty[1].moneyPrize = 1650;
        db.levels[31].difficulty[2].moneyPrize = 2475;
        db.levels[32].difficulty[0].moneyPrize = 850;
        db.levels[32].difficulty[1].moneyPrize = 1700;
        db.levels[32].difficulty[2].moneyPrize = 2550;
        db.levels[33].difficulty[0].moneyPrize = 875;
        db.levels[33].difficulty[1].moneyPrize = 1750;
        db.levels[33].difficulty[2].moneyPrize = 2625;
        db.levels[34].difficulty[0].moneyPrize = 900;
        db.levels[34].difficulty[1].moneyPrize = 1800;
        db.levels[34].difficulty[2].moneyPrize = 2700;
        db.levels[35].difficulty[0].moneyPrize = 925;
        db.levels[35].difficulty[1].moneyPrize = 1850;
        db.levels[35].difficulty[2].moneyPrize = 2775;
        db.levels[36].difficulty[0].moneyPrize = 950;
        db.levels[36].difficulty[1].moneyPrize = 1900;
        db.levels[36].difficulty[2].moneyPrize = 2850;
        db.levels[37].difficulty[0].moneyPrize = 975;
        db.levels[37].difficulty[1].moneyPrize = 1950;
        db.levels[37].difficulty[2].moneyPrize = 2925;
        db.levels[38].difficulty[0].moneyPrize = 1000;
        db.levels[38].difficulty[1].moneyPrize = 2000;
        db.levels[38].difficulty[2].moneyPrize = 3000;
        db.levels[39].difficulty[0].moneyPrize = 1025;
        db.levels[39].difficulty[1].moneyPrize = 2050;
        db.levels[39].difficulty[2].moneyPrize = 3075;
        db.levels[40].difficulty[0].moneyPrize = 1050;
        db.levels[40].difficulty[1].moneyPrize = 2100;
        db.levels[40].difficulty[2].moneyPrize = 3150;
        db.levels[41].difficulty[0].moneyPrize = 1075;
        db.levels[41].difficulty[1].moneyPrize = 2150;
        db.levels[41].difficulty[2].moneyPrize = 3225;
        db.levels[42].difficulty[0].moneyPrize = 1100;
        db.levels[42].difficulty[1].moneyPrize = 2200;
        db.levels[42].difficulty[2].moneyPrize = 3300;
        db.levels[43].difficulty[0].moneyPrize = 1125;
        db.levels[43].difficulty[1].moneyPrize = 2250;
        db.levels[43].difficulty[2].moneyPrize = 3375;
        db.levels[44].difficulty[0].moneyPrize = 1150;
        db.levels[44].difficulty[1].moneyPrize = 2300;
        db.levels[44].difficulty[2].moneyPrize = 3450;
        db.levels[45].difficulty[0].moneyPrize = 1175;
        db.levels[45].difficulty[1].moneyPrize = 2350;
        db.levels[45].difficulty[2].moneyPrize = 3525;
        // Entry 46 is the last row with exact tripling in slot 2: 3 × 1200 = 3600.
        db.levels[46].difficulty[0].moneyPrize = 1200;
        db.levels[46].difficulty[1].moneyPrize = 2400;
        db.levels[46].difficulty[2].moneyPrize = 3600;
        db.levels[47].difficulty[0].moneyPrize = 1225;
        db.levels[47].difficulty[1].moneyPrize = 2450;
        // Slot 2 of entry 47 is 3700, where three times 1225 would give 3675; entry 48's 3850 is
        // likewise above 3 × 1250 = 3750.
        db.levels[47].difficulty[2].moneyPrize = 3700;
        db.levels[48].difficulty[0].moneyPrize = 1250;
        db.levels[48].difficulty[1].moneyPrize = 2500;
        db.levels[48].difficulty[2].moneyPrize = 3850;
        // Entry 49 leaves every series: slot 0 rises by 75 to 1325, slot 1 is 2750 rather than 2 ×
        // 1325 = 2650, and slot 2 is 4000.
        db.levels[49].difficulty[0].moneyPrize = 1325;
        db.levels[49].difficulty[1].moneyPrize = 2750;
        db.levels[49].difficulty[2].moneyPrize = 4000;
    }

    /// <summary>
    /// Fills moneyHeadshot for every level and slot, with small integers from 10 to 500. The three
    /// slots follow separate series that change step at different entries. Slot 0 grows by 3, then
    /// 4, then 5. Slot 1 is double slot 0 early on, then grows by 6 with one larger jump. Slot 2 is
    /// triple slot 0 through entry 30, then grows by 9.
    /// </summary>
    void        InitMoneyHeadshot()
    {
        // Slot 0 of entry n is 10 + 3 × n through entry 30; with slot 1 doubled and slot 2
        // tripled, entry 5 is 25, 50, 75.
        db.levels[0].difficulty[0].moneyHeadshot = 10;
        db.levels[0].difficulty[1].moneyHeadshot = 20;
        db.levels[0].difficulty[2].moneyHeadshot = 30;
        db.levels[1].difficulty[0].moneyHeadshot = 13;
        db.levels[1].difficulty[1].moneyHeadshot = 26;
        db.levels[1].difficulty[2].moneyHeadshot = 39;
        db.levels[2].difficulty[0].moneyHeadshot = 16;
        db.levels[2].difficulty[1].moneyHeadshot = 32;
        db.levels[2].difficulty[2].moneyHeadshot = 48;
        db.levels[3].difficulty[0].moneyHeadshot = 19;
        db.levels[3].difficulty[1].moneyHeadshot = 38;
        db.levels[3].difficulty[2].moneyHeadshot = 57;
        db.levels[4].difficulty[0].moneyHeadshot = 22;
        db.levels[4].difficulty[1].moneyHeadshot = 44;
        db.levels[4].difficulty[2].moneyHeadshot = 66;
        db.levels[5].difficulty[0].moneyHeadshot = 25;
        db.levels[5].difficulty[1].moneyHeadshot = 50;
        db.levels[5].difficulty[2].moneyHeadshot = 75;
        db.levels[6].difficulty[0].moneyHeadshot = 28;
        db.levels[6].difficulty[1].moneyHeadshot = 56;
        db.levels[6].difficulty[2].moneyHeadshot = 84;
        db.levels[7].difficulty[0].moneyHeadshot = 31;
        db.levels[7].difficulty[1].moneyHeadshot = 62;
        db.levels[7].difficulty[2].moneyHeadshot = 93;
        db.levels[8].difficulty[0].moneyHeadshot = 34;
        db.levels[8].difficulty[1].moneyHeadshot = 68;
        db.levels[8].difficulty[2].moneyHeadshot = 102;
        db.levels[9].difficulty[0].moneyHeadshot = 37;
        db.levels[9].difficulty[1].moneyHeadshot = 74;
        db.levels[9].difficulty[2].moneyHeadshot = 111;
        // Entry 10: 10 + 3 × 10 = 40, with 80 and 120 in the other slots.
        db.levels[10].difficulty[0].moneyHeadshot = 40;
        db.levels[10].difficulty[1].moneyHeadshot = 80;
        db.levels[10].difficulty[2].moneyHeadshot = 120;
        db.levels[11].difficulty[0].moneyHeadshot = 43;
        db.levels[11].difficulty[1].moneyHeadshot = 86;
        db.levels[11].difficulty[2].moneyHeadshot = 129;
        db.levels[12].difficulty[0].moneyHeadshot = 46;
        db.levels[12].difficulty[1].moneyHeadshot = 92;
        db.levels[12].difficulty[2].moneyHeadshot = 138;
        db.levels[13].difficulty[0].moneyHeadshot = 49;
        db.levels[13].difficulty[1].moneyHeadshot = 98;
        db.levels[13].difficulty[2].moneyHeadshot = 147;
        db.levels[14].difficulty[0].moneyHeadshot = 52;
        db.levels[14].difficulty[1].moneyHeadshot = 104;
        db.levels[14].difficulty[2].moneyHeadshot = 156;
        db.levels[15].difficulty[0].moneyHeadshot = 55;
        db.levels[15].difficulty[1].moneyHeadshot = 110;
        db.levels[15].difficulty[2].moneyHeadshot = 165;
        db.levels[16].difficulty[0].moneyHeadshot = 58;
        db.levels[16].difficulty[1].moneyHeadshot = 116;
        db.levels[16].difficulty[2].moneyHeadshot = 174;
        db.levels[17].difficulty[0].moneyHeadshot = 61;
        db.levels[17].difficulty[1].moneyHeadshot = 122;
        db.levels[17].difficulty[2].moneyHeadshot = 183;
        db.levels[18].difficulty[0].moneyHeadshot = 64;
        db.levels[18].difficulty[1].moneyHeadshot = 128;
        db.levels[18].difficulty[2].moneyHeadshot = 192;
        db.levels[19].difficulty[0].moneyHeadshot = 67;
        db.levels[19].difficulty[1].moneyHeadshot = 134;
        db.levels[19].difficulty[2].moneyHeadshot = 201;
        db.levels[20].difficulty[0].moneyHeadshot = 70;
        db.levels[20].difficulty[1].moneyHeadshot = 140;
        db.levels[20].difficulty[2].moneyHeadshot = 210;
        db.levels[21].difficulty[0].moneyHeadshot = 73;
        db.levels[21].difficulty[1].moneyHeadshot = 146;
        db.levels[21].difficulty[2].moneyHeadshot = 219;
        db.levels[22].difficulty[0].moneyHeadshot = 76;
        db.levels[22].difficulty[1].moneyHeadshot = 152;
        db.levels[22].difficulty[2].moneyHeadshot = 228;
        db.levels[23].difficulty[0].moneyHeadshot = 79;
        db.levels[23].difficulty[1].moneyHeadshot = 158;
        db.levels[23].difficulty[2].moneyHeadshot = 237;
        db.levels[24].difficulty[0].moneyHeadshot = 82;
        db.levels[24].difficulty[1].moneyHeadshot = 164;
        db.levels[24].difficulty[2].moneyHeadshot = 246;
        db.levels[25].difficulty[0].moneyHeadshot = 85;
        db.levels[25].difficulty[1].moneyHeadshot = 170;
        db.levels[25].difficulty[2].moneyHeadshot = 255;
        db.levels[26].difficulty[0].moneyHeadshot = 88;
        db.levels[26].difficulty[1].moneyHeadshot = 176;
        db.levels[26].difficulty[2].moneyHeadshot = 264;
        db.levels[27].difficulty[0].moneyHeadshot = 91;
        // Entry 27 is the last row where slot 1 is exactly twice slot 0 (91, 182).
        db.levels[27].difficulty[1].moneyHeadshot = 182;
        db.levels[27].difficulty[2].moneyHeadshot = 273;
        db.levels[28].difficulty[0].moneyHeadshot = 94;
        // Entry 28 slot 1 is 190, two above 2 × 94 = 188. From here slot 1 climbs by 6 per entry
        // (196, 202, and so on) instead of following slot 0.
        db.levels[28].difficulty[1].moneyHeadshot = 190;
        db.levels[28].difficulty[2].moneyHeadshot = 282;
        db.levels[29].difficulty[0].moneyHeadshot = 97;
        db.levels[29].difficulty[1].moneyHeadshot = 196;
        db.levels[29].difficulty[2].moneyHeadshot = 291;
        // Entry 30 ends the +3 series at 100 and is the last row where slot 2 is three times slot
        // 0 (300).
        db.levels[30].difficulty[0].moneyHeadshot = 100;
        db.levels[30].difficulty[1].moneyHeadshot = 202;
        db.levels[30].difficulty[2].moneyHeadshot = 300;
        // From entry 31, slot 0 steps by 4 (104 up to 120 at entry 35), and slot 2 adds 9 per
        // entry: 300 + 9 = 309, through 453 at entry 47.
        db.levels[31].difficulty[0].moneyHeadshot = 104;
        db.levels[31].difficulty[1].moneyHeadshot = 208;
        db.levels[31].difficulty[2].moneyHeadshot = 309;
        db.levels[32].difficulty[0].moneyHeadshot = 108;
        db.levels[32].difficulty[1].moneyHeadshot = 214;
        db.levels[32].difficulty[2].moneyHeadshot = 318;
        db.levels[33].difficulty[0].moneyHeadshot = 112;
        db.levels[33].difficulty[1].moneyHeadshot = 220;
        db.levels[33].difficulty[2].moneyHeadshot = 327;
        db.levels[34].difficulty[0].moneyHeadshot = 116;
        db.levels[34].difficulty[1].moneyHeadshot = 226;
        db.levels[34].difficulty[2].moneyHeadshot = 336;
        db.levels[35].difficulty[0].moneyHeadshot = 120;
        db.levels[35].difficulty[1].moneyHeadshot = 232;
        db.levels[35].difficulty[2].moneyHeadshot = 345;
        // The slot 0 step grows to 5 here, 120 + 5 = 125, and stays at 5 through 180 at entry 47.
        db.levels[36].difficulty[0].moneyHeadshot = 125;
        db.levels[36].difficulty[1].moneyHeadshot = 238;
        db.levels[36].difficulty[2].moneyHeadshot = 354;
        db.levels[37].difficulty[0].moneyHeadshot = 130;
        db.levels[37].difficulty[1].moneyHeadshot = 244;
        db.levels[37].difficulty[2].moneyHeadshot = 363;
        db.levels[38].difficulty[0].moneyHeadshot = 135;
        db.levels[38].difficulty[1].moneyHeadshot = 250;
        db.levels[38].difficulty[2].moneyHeadshot = 372;
        db.levels[39].difficulty[0].moneyHeadshot = 140;
        db.levels[39].difficulty[1].moneyHeadshot = 256;
        db.levels[39].difficulty[2].moneyHeadshot = 381;
        db.levels[40].difficulty[0].moneyHeadshot = 145;
        db.levels[40].difficulty[1].moneyHeadshot = 262;
        db.levels[40].difficulty[2].moneyHeadshot = 390;
        db.levels[41].difficulty[0].moneyHeadshot = 150;
        db.levels[41].difficulty[1].moneyHeadshot = 268;
        db.levels[41].difficulty[2].moneyHeadshot = 399;
        db.levels[42].difficulty[0].moneyHeadshot = 155;
        // Slot 1 jumps by 36, from 268 to 304, the only step larger than 6 before the final rows;
        // the +6 step resumes after it.
        db.levels[42].difficulty[1].moneyHeadshot = 304;
        db.levels[42].difficulty[2].moneyHeadshot = 408;
        db.levels[43].difficulty[0].moneyHeadshot = 160;
        db.levels[43].difficulty[1].moneyHeadshot = 310;
        db.levels[43].difficulty[2].moneyHeadshot = 417;
        db.levels[44].difficulty[0].moneyHeadshot = 165;
        db.levels[44].difficulty[1].moneyHeadshot = 316;
        db.levels[44].difficulty[2].moneyHeadshot = 426;
        db.levels[45].difficulty[0].moneyHeadshot = 170;
        db.levels[45].difficulty[1].moneyHeadshot = 322;
        db.levels[45].difficulty[2].moneyHeadshot = 435;
        db.levels[46].difficulty[0].moneyHeadshot = 175;
        db.levels[46].difficulty[1].moneyHeadshot = 328;
        db.levels[46].difficulty[2].moneyHeadshot = 444;
        db.levels[47].difficulty[0].moneyHeadshot = 180;
        // Entry 47 slot 1 rises by 12, from 328 to 340, twice the usual step.
        db.levels[47].difficulty[1].moneyHeadshot = 340;
        db.levels[47].difficulty[2].moneyHeadshot = 453;
        // The last two rows do not follow the series: 190, 375, 475 and then 200, 400, 500.
        db.levels[48].difficulty[0].moneyHeadshot = 190;
        db.levels[48].difficulty[1].moneyHeadshot = 375;
        db.levels[48].difficulty[2].moneyHeadshot = 475;
        db.levels[49].difficulty[0].moneyHeadshot = 200;
        db.levels[49].difficulty[1].moneyHeadshot = 400;
        db.levels[49].difficulty[2].moneyHeadshot = 500;
    }

    /// <summary>
    /// Fills xpWon for every level and slot. Every row has slot 1 at twice and slot 2 at three
    /// times slot 0, with no exceptions. Slot 0 starts at 100 and grows by 20 per entry up to 500
    /// at entry 20, then by 25 per entry up to 1200 at entry 48; the last entry adds 50.
    /// </summary>
    void        InitXPWon()
    {
        // Entry n holds 100 + 20 × n in slot 0 up to entry 20; entry 7 gives 240, 480 and 720.
        db.levels[0].difficulty[0].xpWon = 100;
        db.levels[0].difficulty[1].xpWon = 200;
        db.levels[0].difficulty[2].xpWon = 300;
        db.levels[1].difficulty[0].xpWon = 120;
        db.levels[1].difficulty[1].xpWon = 240;
        db.levels[1].difficulty[2].xpWon = 360;
        db.levels[2].difficulty[0].xpWon = 140;
        db.levels[2].difficulty[1].xpWon = 280;
        db.levels[2].difficulty[2].xpWon = 420;
        db.levels[3].difficulty[0].xpWon = 160;
        db.levels[3].difficulty[1].xpWon = 320;
        db.levels[3].difficulty[2].xpWon = 480;
        db.levels[4].difficulty[0].xpWon = 180;
        db.levels[4].difficulty[1].xpWon = 360;
        db.levels[4].difficulty[2].xpWon = 540;
        db.levels[5].difficulty[0].xpWon = 200;
        db.levels[5].difficulty[1].xpWon = 400;
        db.levels[5].difficulty[2].xpWon = 600;
        db.levels[6].difficulty[0].xpWon = 220;
        db.levels[6].difficulty[1].xpWon = 440;
        db.levels[6].difficulty[2].xpWon = 660;
        db.levels[7].difficulty[0].xpWon = 240;
        db.levels[7].difficulty[1].xpWon = 480;
        db.levels[7].difficulty[2].xpWon = 720;
        db.levels[8].difficulty[0].xpWon = 260;
        db.levels[8].difficulty[1].xpWon = 520;
        db.levels[8].difficulty[2].xpWon = 780;
        db.levels[9].difficulty[0].xpWon = 280;
        db.levels[9].difficulty[1].xpWon = 560;
        db.levels[9].difficulty[2].xpWon = 840;
        db.levels[10].difficulty[0].xpWon = 300;
        db.levels[10].difficulty[1].xpWon = 600;
        db.levels[10].difficulty[2].xpWon = 900;
        db.levels[11].difficulty[0].xpWon = 320;
        db.levels[11].difficulty[1].xpWon = 640;
        db.levels[11].difficulty[2].xpWon = 960;
        db.levels[12].difficulty[0].xpWon = 340;
        db.levels[12].difficulty[1].xpWon = 680;
        db.levels[12].difficulty[2].xpWon = 1020;
        db.levels[13].difficulty[0].xpWon = 360;
        db.levels[13].difficulty[1].xpWon = 720;
        db.levels[13].difficulty[2].xpWon = 1080;
        db.levels[14].difficulty[0].xpWon = 380;
        db.levels[14].difficulty[1].xpWon = 760;
        db.levels[14].difficulty[2].xpWon = 1140;
        db.levels[15].difficulty[0].xpWon = 400;
        db.levels[15].difficulty[1].xpWon = 800;
        db.levels[15].difficulty[2].xpWon = 1200;
        db.levels[16].difficulty[0].xpWon = 420;
        db.levels[16].difficulty[1].xpWon = 840;
        db.levels[16].difficulty[2].xpWon = 1260;
        db.levels[17].difficulty[0].xpWon = 440;
        db.levels[17].difficulty[1].xpWon = 880;
        db.levels[17].difficulty[2].xpWon = 1320;
        db.levels[18].difficulty[0].xpWon = 460;
        db.levels[18].difficulty[1].xpWon = 920;
        db.levels[18].difficulty[2].xpWon = 1380;
        db.levels[19].difficulty[0].xpWon = 480;
        db.levels[19].difficulty[1].xpWon = 960;
        db.levels[19].difficulty[2].xpWon = 1440;
        // Entry 20 ends the +20 series at 500, with 1000 and 1500 in the other slots.
        db.levels[20].difficulty[0].xpWon = 500;
        db.levels[20].difficulty[1].xpWon = 1000;
        db.levels[20].difficulty[2].xpWon = 1500;
        // The step grows to 25 here: entry n from 21 to 48 holds 500 + 25 × (n − 20), so entry 40
        // gives 1000.
        db.levels[21].difficulty[0].xpWon = 525;
        db.levels[21].difficulty[1].xpWon = 1050;
        db.levels[21].difficulty[2].xpWon = 1575;
        db.levels[22].difficulty[0].xpWon = 550;
        db.levels[22].difficulty[1].xpWon = 1100;
        db.levels[22].difficulty[2].xpWon = 1650;
        db.levels[23].difficulty[0].xpWon = 575;
        db.levels[23].difficulty[1].xpWon = 1150;
        db.levels[23].difficulty[2].xpWon = 1725;
        db.levels[24].difficulty[0].xpWon = 600;
        db.levels[24].difficulty[1].xpWon = 1200;
        db.levels[24].difficulty[2].xpWon = 1800;
        db.levels[25].difficulty[0].xpWon = 625;
        db.levels[25].difficulty[1].xpWon = 1250;
        db.levels[25].difficulty[2].xpWon = 1875;
        db.levels[26].difficulty[0].xpWon = 650;
        db.levels[26].difficulty[1].xpWon = 1300;
        db.levels[26].difficulty[2].xpWon = 1950;
        db.levels[27].difficulty[0].xpWon = 675;
        db.levels[27].difficulty[1].xpWon = 1350;
        db.levels[27].difficulty[2].xpWon = 2025;
        db.levels[28].difficulty[0].xpWon = 700;
        db.levels[28].difficulty[1].xpWon = 1400;
        db.levels[28].difficulty[2].xpWon = 2100;
        db.levels[29].difficulty[0].xpWon = 725;
        db.levels[29].difficulty[1].xpWon = 1450;
        db.levels[29].difficulty[2].xpWon = 2175;
        db.levels[30].difficulty[0].xpWon = 750;
        db.levels[30].difficulty[1].xpWon = 1500;
        db.levels[30].difficulty[2].xpWon = 2250;
        db.levels[31].difficulty[0].xpWon = 775;
        db.levels[31].difficulty[1].xpWon = 1550;
        db.levels[31].difficulty[2].xpWon = 2325;
        db.levels[32].difficulty[0].xpWon = 800;
        db.levels[32].difficulty[1].xpWon = 1600;
        db.levels[32].difficulty[2].xpWon = 2400;
        db.levels[33].difficulty[0].xpWon = 825;
        db.levels[33].difficulty[1].xpWon = 1650;
        db.levels[33].difficulty[2].xpWon = 2475;
        db.levels[34].difficulty[0].xpWon = 850;
        db.levels[34].difficulty[1].xpWon = 1700;
        db.levels[34].difficulty[2].xpWon = 2550;
        db.levels[35].difficulty[0].xpWon = 875;
        db.levels[35].difficulty[1].xpWon = 1750;
        db.levels[35].difficulty[2].xpWon = 2625;
        db.levels[36].difficulty[0].xpWon = 900;
        db.levels[36].difficulty[1].xpWon = 1800;
        db.levels[36].difficulty[2].xpWon = 2700;
        db.levels[37].difficulty[0].xpWon = 925;
        db.levels[37].difficulty[1].xpWon = 1850;
        db.levels[37].difficulty[2].xpWon = 2775;
        db.levels[38].difficulty[0].xpWon = 950;
        db.levels[38].difficulty[1].xpWon = 1900;
        db.levels[38].difficulty[2].xpWon = 2850;
        db.levels[39].difficulty[0].xpWon = 975;
        db.levels[39].difficulty[1].xpWon = 1950;
        db.levels[39].difficulty[2].xpWon = 2925;
        db.levels[40].difficulty[0].xpWon = 1000;
        db.levels[40].difficulty[1].xpWon = 2000;
        db.levels[40].difficulty[2].xpWon = 3000;
        db.levels[41].difficulty[0].xpWon = 1025;
        db.levels[41].difficulty[1].xpWon = 2050;
        db.levels[41].difficulty[2].xpWon = 3075;
        db.levels[42].difficulty[0].xpWon = 1050;
        db.levels[42].difficulty[1].xpWon = 2100;
        db.levels[42].difficulty[2].xpWon = 3150;
        db.levels[43].difficulty[0].xpWon = 1075;
        db.levels[43].difficulty[1].xpWon = 2150;
        db.levels[43].difficulty[2].xpWon = 3225;
        db.levels[44].difficulty[0].xpWon = 1100;
        db.levels[44].difficulty[1].xpWon = 2200;
        db.levels[44].difficulty[2].xpWon = 3300;
        db.levels[45].difficulty[0].xpWon = 1125;
        db.levels[45].difficulty[1].xpWon = 2250;
        db.levels[45].difficulty[2].xpWon = 3375;
        db.levels[46].difficulty[0].xpWon = 1150;
        db.levels[46].difficulty[1].xpWon = 2300;
        db.levels[46].difficulty[2].xpWon = 3450;
        db.levels[47].difficulty[0].xpWon = 1175;
        db.levels[47].difficulty[1].xpWon = 2350;
        db.levels[47].difficulty[2].xpWon = 3525;
        db.levels[48].difficulty[0].xpWon = 1200;
        db.levels[48].difficulty[1].xpWon = 2400;
        db.levels[48].difficulty[2].xpWon = 3600;
        // Entry 49 adds 50 over entry 48 rather than 25, giving 1250, 2500 and 3750.
        db.levels[49].difficulty[0].xpWon = 1250;
        db.levels[49].difficulty[1].xpWon = 2500;
        db.levels[49].difficulty[2].xpWon = 3750;
}

    /// <summary>
    /// Fills xpKill for every level and slot. Here the three slots are not multiples of each other.
    /// Each follows its own arithmetic series: slot 0 as 15 + 2 × n, slot 1 as 25 + 3 × n and slot
    /// 2 as 40 + 4 × n, so entry 10 gives 35, 55 and 80. The series hold into the 40s, and the last
    /// rows do not follow them.
    /// </summary>
    void        InitXPKill()
    {
        // Base row 15, 25, 40, where the three series start. Slots 0 and 1 keep their series
        // through entry 46, slot 2 through entry 40.
        db.levels[0].difficulty[0].xpKill = 15;
        db.levels[0].difficulty[1].xpKill = 25;
        db.levels[0].difficulty[2].xpKill = 40;
        db.levels[1].difficulty[0].xpKill = 17;
        db.levels[1].difficulty[1].xpKill = 28;
        db.levels[1].difficulty[2].xpKill = 44;
        db.levels[2].difficulty[0].xpKill = 19;
        db.levels[2].difficulty[1].xpKill = 31;
        db.levels[2].difficulty[2].xpKill = 48;
        db.levels[3].difficulty[0].xpKill = 21;
        db.levels[3].difficulty[1].xpKill = 34;
        db.levels[3].difficulty[2].xpKill = 52;
        db.levels[4].difficulty[0].xpKill = 23;
        db.levels[4].difficulty[1].xpKill = 37;
        db.levels[4].difficulty[2].xpKill = 56;
        db.levels[5].difficulty[0].xpKill = 25;
        db.levels[5].difficulty[1].xpKill = 40;
        db.levels[5].difficulty[2].xpKill = 60;
        db.levels[6].difficulty[0].xpKill = 27;
        db.levels[6].difficulty[1].xpKill = 43;
        db.levels[6].difficulty[2].xpKill = 64;
        db.levels[7].difficulty[0].xpKill = 29;
        db.levels[7].difficulty[1].xpKill = 46;
        db.levels[7].difficulty[2].xpKill = 68;
        db.levels[8].difficulty[0].xpKill = 31;
        db.levels[8].difficulty[1].xpKill = 49;
        db.levels[8].difficulty[2].xpKill = 72;
        db.levels[9].difficulty[0].xpKill = 33;
        db.levels[9].difficulty[1].xpKill = 52;
        db.levels[9].difficulty[2].xpKill = 76;
        db.levels[10].difficulty[0].xpKill = 35;
        db.levels[10].difficulty[1].xpKill = 55;
        db.levels[10].difficulty[2].xpKill = 80;
        db.levels[11].difficulty[0].xpKill = 37;
        db.levels[11].difficulty[1].xpKill = 58;
        db.levels[11].difficulty[2].xpKill = 84;
        db.levels[12].difficulty[0].xpKill = 39;
        db.levels[12].difficulty[1].xpKill = 61;
        db.levels[12].difficulty[2].xpKill = 88;
        db.levels[13].difficulty[0].xpKill = 41;
        db.levels[13].difficulty[1].xpKill = 64;
        db.levels[13].difficulty[2].xpKill = 92;
        db.levels[14].difficulty[0].xpKill = 43;
        db.levels[14].difficulty[1].xpKill = 67;
        db.levels[14].difficulty[2].xpKill = 96;
        db.levels[15].difficulty[0].xpKill = 45;
        db.levels[15].difficulty[1].xpKill = 70;
        db.levels[15].difficulty[2].xpKill = 100;
        db.levels[16].difficulty[0].xpKill = 47;
        db.levels[16].difficulty[1].xpKill = 73;
        db.levels[16].difficulty[2].xpKill = 104;
        db.levels[17].difficulty[0].xpKill = 49;
        db.levels[17].difficulty[1].xpKill = 76;
        db.levels[17].difficulty[2].xpKill = 108;
        db.levels[18].difficulty[0].xpKill = 51;
        db.levels[18].difficulty[1].xpKill = 79;
        db.levels[18].difficulty[2].xpKill = 112;
        db.levels[19].difficulty[0].xpKill = 53;
        db.levels[19].difficulty[1].xpKill = 82;
        db.levels[19].difficulty[2].xpKill = 116;
        // Entry 20: 15 + 40 = 55, 25 + 60 = 85 and 40 + 80 = 120.
        db.levels[20].difficulty[0].xpKill = 55;
        db.levels[20].difficulty[1].xpKill = 85;
        db.levels[20].difficulty[2].xpKill = 120;
        db.levels[21].difficulty[0].xpKill = 57;
        db.levels[21].difficulty[1].xpKill = 88;
        db.levels[21].difficulty[2].xpKill = 124;
        db.levels[22].difficulty[0].xpKill = 59;
        db.levels[22].difficulty[1].xpKill = 91;
        db.levels[22].difficulty[2].xpKill = 128;
        db.levels[23].difficulty[0].xpKill = 61;
        db.levels[23].difficulty[1].xpKill = 94;
        db.levels[23].difficulty[2].xpKill = 132;
        db.levels[24].difficulty[0].xpKill = 63;
        db.levels[24].difficulty[1].xpKill = 97;
        db.levels[24].difficulty[2].xpKill = 136;
        db.levels[25].difficulty[0].xpKill = 65;
        db.levels[25].difficulty[1].xpKill = 100;
        db.levels[25].difficulty[2].xpKill = 140;
        db.levels[26].difficulty[0].xpKill = 67;
        db.levels[26].difficulty[1].xpKill = 103;
        db.levels[26].difficulty[2].xpKill = 144;
        db.levels[27].difficulty[0].xpKill = 69;
        db.levels[27].difficulty[1].xpKill = 106;
        db.levels[27].difficulty[2].xpKill = 148;
        db.levels[28].difficulty[0].xpKill = 71;
        db.levels[28].difficulty[1].xpKill = 109;
        db.levels[28].difficulty[2].xpKill = 152;
        db.levels[29].difficulty[0].xpKill = 73;
        db.levels[29].difficulty[1].xpKill = 112;
        db.levels[29].difficulty[2].xpKill = 156;
        db.levels[30].difficulty[0].xpKill = 75;
        db.levels[30].difficulty[1].xpKill = 115;
        db.levels[30].difficulty[2].xpKill = 160;
        db.levels[31].difficulty[0].xpKill = 77;
        db.levels[31].difficulty[1].xpKill = 118;
        db.levels[31].difficulty[2].xpKill = 164;
        db.levels[32].difficulty[0].xpKill = 79;
        db.levels[32].difficulty[1].xpKill = 121;
        db.levels[32].difficulty[2].xpKill = 168;
        db.levels[33].difficulty[0].xpKill = 81;
        db.levels[33].difficulty[1].xpKill = 124;
        db.levels[33].difficulty[2].xpKill = 172;
        db.levels[34].difficulty[0].xpKill = 83;
        db.levels[34].difficulty[1].xpKill = 127;
        db.levels[34].difficulty[2].xpKill = 176;
        db.levels[35].difficulty[0].xpKill = 85;
        db.levels[35].difficulty[1].xpKill = 130;
        db.levels[35].difficulty[2].xpKill = 180;
        db.levels[36].difficulty[0].xpKill = 87;
        db.levels[36].difficulty[1].xpKill = 133;
        db.levels[36].difficulty[2].xpKill = 184;
        db.levels[37].difficulty[0].xpKill = 89;
        db.levels[37].difficulty[1].xpKill = 136;
        db.levels[37].difficulty[2].xpKill = 188;
        db.levels[38].difficulty[0].xpKill = 91;
        db.levels[38].difficulty[1].xpKill = 139;
        db.levels[38].difficulty[2].xpKill = 192;
        db.levels[39].difficulty[0].xpKill = 93;
        db.levels[39].difficulty[1].xpKill = 142;
        db.levels[39].difficulty[2].xpKill = 196;
        db.levels[40].difficulty[0].xpKill = 95;
        db.levels[40].difficulty[1].xpKill = 145;
        // Slot 2 ends its +4 series here at 40 + 4 × 40 = 200.
        db.levels[40].difficulty[2].xpKill = 200;
        db.levels[41].difficulty[0].xpKill = 97;
        db.levels[41].difficulty[1].xpKill = 148;
        // The slot 2 step grows from 4 to 5 here: 200 + 5 = 205, continuing to 235 at entry 47.
        db.levels[41].difficulty[2].xpKill = 205;
        db.levels[42].difficulty[0].xpKill = 99;
        db.levels[42].difficulty[1].xpKill = 151;
        db.levels[42].difficulty[2].xpKill = 210;
        db.levels[43].difficulty[0].xpKill = 101;
        db.levels[43].difficulty[1].xpKill = 154;
        db.levels[43].difficulty[2].xpKill = 215;
        db.levels[44].difficulty[0].xpKill = 103;
        db.levels[44].difficulty[1].xpKill = 157;
        db.levels[44].difficulty[2].xpKill = 220;
        db.levels[45].difficulty[0].xpKill = 105;
        db.levels[45].difficulty[1].xpKill = 160;
        db.levels[45].difficulty[2].xpKill = 225;
        // Entry 46 is the last row on the slot 0 and slot 1 series: 15 + 92 = 107 and 25 + 138 =
        // 163.
        db.levels[46].difficulty[0].xpKill = 107;
        db.levels[46].difficulty[1].xpKill = 163;
        db.levels[46].difficulty[2].xpKill = 230;
        // Entry 47 leaves the slot 0 and slot 1 series: 107 + 3 = 110 and 163 + 7 = 170.
        db.levels[47].difficulty[0].xpKill = 110;
        db.levels[47].difficulty[1].xpKill = 170;
        db.levels[47].difficulty[2].xpKill = 235;
        db.levels[48].difficulty[0].xpKill = 117;
        db.levels[48].difficulty[1].xpKill = 200;
        db.levels[48].difficulty[2].xpKill = 250;
        // The final row does not follow any series: 125, 250, 350, with slot 2 rising 100 over
        // entry 48.
        db.levels[49].difficulty[0].xpKill = 125;
        db.levels[49].difficulty[1].xpKill = 250;
        db.levels[49].difficulty[2].xpKill = 350;
    }

    /// <summary>
    /// Writes weapon slot 0, the first of 22 methods with the same layout. For each of the three
    /// upgrade levels it sets the func fields (damage, range, rate, spread maximum and minimum),
    /// the purchase fields (gold, money, hours, minutes) and the visual fields (damage, range,
    /// rate). In all 22 methods funcRate stays the same across the levels of one weapon,
    /// funcSpreadMaximum is always 4 and funcSpreadMinimum is always 1. Level 0 of this slot costs
    /// no gold, no time and 1000 money.
    /// </summary>
    void        InitWeapon_01()
    {
		// funcDamage rises 250, 300, 500, a step of 50 and then 200, while funcRange below rises
		// in even steps.
		db.weapons[0].levels[0].funcDamage = 250;			
		db.weapons[0].levels[1].funcDamage = 300;			
		db.weapons[0].levels[2].funcDamage = 500;
        // funcRange climbs by 2 per level. visualRange at level 0 equals funcRange at level 0 (7)
        // but then climbs by 8.
        db.weapons[0].levels[0].funcRange = 7;
        db.weapons[0].levels[1].funcRange = 9;
        db.weapons[0].levels[2].funcRange = 11;
        // funcRate is set from float literals, 0.5 on all three levels here. In every weapon
        // method, upgrades change damage and range but leave funcRate the same.
        db.weapons[0].levels[0].funcRate = 0.5f;
        db.weapons[0].levels[1].funcRate = 0.5f;
        db.weapons[0].levels[2].funcRate = 0.5f;
        // Spread is 4 and 1 on every level of every weapon written in this class, so an upgrade
        // never changes it.
        db.weapons[0].levels[0].funcSpreadMaximum = 4;
        db.weapons[0].levels[1].funcSpreadMaximum = 4;
        db.weapons[0].levels[2].funcSpreadMaximum = 4;
        db.weapons[0].levels[0].funcSpreadMinimum = 1;
        db.weapons[0].levels[1].funcSpreadMinimum = 1;
        db.weapons[0].levels[2].funcSpreadMinimum = 1;
        // A purchaseGold of 0 appears only on level 0 of this slot and of slot 5. Levels 1 and 2
        // cost 60 and 120, which equal 60 times the 1 and 2 hours set below.
        db.weapons[0].levels[0].purchaseGold = 0;
        db.weapons[0].levels[1].purchaseGold = 60;
        db.weapons[0].levels[2].purchaseGold = 120;
        // Money rises 1000, 5000, 12500: five times, then two and a half times.
        db.weapons[0].levels[0].purchaseMoney = 1000;
        db.weapons[0].levels[1].purchaseMoney = 5000;
        db.weapons[0].levels[2].purchaseMoney = 12500;
        // Hours and minutes are separate fields, and level 0 here is the only level in the class
        // with both at 0. Read together, level 1 is 1 hour 10 minutes and level 2 is 2 hours 20
        // minutes, or 70 and 140 minutes combined.
        db.weapons[0].levels[0].purchaseTimeHours = 0;
        db.weapons[0].levels[1].purchaseTimeHours = 1;
        db.weapons[0].levels[2].purchaseTimeHours = 2;
        db.weapons[0].levels[0].purchaseTimeMinutes = 0;
        db.weapons[0].levels[1].purchaseTimeMinutes = 10;
        db.weapons[0].levels[2].purchaseTimeMinutes = 20;
        // visualDamage steps by 600 per level (500, 1100, 1700) and visualRate by 10 (32, 42, 52);
        // neither moves in step with the func values above.
        db.weapons[0].levels[0].visualDamage = 500;
		db.weapons[0].levels[1].visualDamage = 1100;
		db.weapons[0].levels[2].visualDamage = 1700;
		db.weapons[0].levels[0].visualRange = 7;
		db.weapons[0].levels[1].visualRange = 15;
		db.weapons[0].levels[2].visualRange = 23;
		db.weapons[0].levels[0].visualRate = 32;
		db.weapons[0].levels[1].visualRate = 42;
		db.weapons[0].levels[2].visualRate = 52;
    }

    /// <summary>
    /// Writes weapon slot 1, with funcRate 0.4 on all levels. funcDamage climbs in equal steps of
    /// 200 (350, 550, 750). purchaseGold is 60 times purchaseTimeHours on every level: 2, 4 and 6
    /// hours go with 120, 240 and 360.
    /// </summary>
    void        InitWeapon_02()
    {
		db.weapons[1].levels[0].funcDamage = 350;			
		db.weapons[1].levels[1].funcDamage = 550;			
		db.weapons[1].levels[2].funcDamage = 750;
        // funcRange 10, 12, 14 matches visualRange at level 0 only; visualRange climbs by 8 (18,
        // 26).
        db.weapons[1].levels[0].funcRange = 10;
        db.weapons[1].levels[1].funcRange = 12;
        db.weapons[1].levels[2].funcRange = 14;
        db.weapons[1].levels[0].funcRate = 0.4f;
        db.weapons[1].levels[1].funcRate = 0.4f;
        db.weapons[1].levels[2].funcRate = 0.4f;
        db.weapons[1].levels[0].funcSpreadMaximum = 4;
        db.weapons[1].levels[1].funcSpreadMaximum = 4;
        db.weapons[1].levels[2].funcSpreadMaximum = 4;
        db.weapons[1].levels[0].funcSpreadMinimum = 1;
        db.weapons[1].levels[1].funcSpreadMinimum = 1;
        db.weapons[1].levels[2].funcSpreadMinimum = 1;
        db.weapons[1].levels[0].purchaseGold = 120;
        db.weapons[1].levels[1].purchaseGold = 240;
        db.weapons[1].levels[2].purchaseGold = 360;
        // Money grows by 10000 per level, so level 1 is double and level 2 triple level 0.
        db.weapons[1].levels[0].purchaseMoney = 10000;
        db.weapons[1].levels[1].purchaseMoney = 20000;
        db.weapons[1].levels[2].purchaseMoney = 30000;
        // Hours step by 2 while minutes go 5, 10, 20, a minutes pattern that slots 1, 2, 4, 6 and
        // 9 share.
        db.weapons[1].levels[0].purchaseTimeHours = 2;
        db.weapons[1].levels[1].purchaseTimeHours = 4;
        db.weapons[1].levels[2].purchaseTimeHours = 6;
        db.weapons[1].levels[0].purchaseTimeMinutes = 5;
        db.weapons[1].levels[1].purchaseTimeMinutes = 10;
        db.weapons[1].levels[2].purchaseTimeMinutes = 20;
        // visualDamage steps by 600, as in slot 0, but starts 200 higher.
        db.weapons[1].levels[0].visualDamage = 700;
		db.weapons[1].levels[1].visualDamage = 1300;
		db.weapons[1].levels[2].visualDamage = 1900;
		db.weapons[1].levels[0].visualRange = 10;
		db.weapons[1].levels[1].visualRange = 18;
		db.weapons[1].levels[2].visualRange = 26;
		db.weapons[1].levels[0].visualRate = 34;
		db.weapons[1].levels[1].visualRate = 44;
		db.weapons[1].levels[2].visualRate = 54;
    }

    /// <summary>
    /// Writes weapon slot 2. Each funcDamage equals visualDamage at the same level times funcRate:
    /// 900 × 0.65 = 585, 1500 × 0.65 = 975, 2100 × 0.65 = 1365. Nothing in this class computes or
    /// checks that link, so changing visualDamage or funcRate leaves funcDamage as written. Gold is
    /// again 60 per hour: 240, 360 and 480 for 4, 6 and 8 hours.
    /// </summary>
    void        InitWeapon_03()
    {
		db.weapons[2].levels[0].funcDamage = 585;			
		db.weapons[2].levels[1].funcDamage = 975;			
		db.weapons[2].levels[2].funcDamage = 1365;
        // funcRange 13, 15, 17 keeps the +2 per level of slots 0 and 1 and starts where
        // visualRange starts.
        db.weapons[2].levels[0].funcRange = 13;
        db.weapons[2].levels[1].funcRange = 15;
        db.weapons[2].levels[2].funcRange = 17;
        db.weapons[2].levels[0].funcRate = 0.65f;
        db.weapons[2].levels[1].funcRate = 0.65f;
        db.weapons[2].levels[2].funcRate = 0.65f;
        db.weapons[2].levels[0].funcSpreadMaximum = 4;
        db.weapons[2].levels[1].funcSpreadMaximum = 4;
        db.weapons[2].levels[2].funcSpreadMaximum = 4;
        db.weapons[2].levels[0].funcSpreadMinimum = 1;
        db.weapons[2].levels[1].funcSpreadMinimum = 1;
        db.weapons[2].levels[2].funcSpreadMinimum = 1;
        db.weapons[2].levels[0].purchaseGold = 240;
        db.weapons[2].levels[1].purchaseGold = 360;
        db.weapons[2].levels[2].purchaseGold = 480;
        // Money steps by 10000 from 15000, 5000 above slot 1 at each level.
        db.weapons[2].levels[0].purchaseMoney = 15000;
        db.weapons[2].levels[1].purchaseMoney = 25000;
        db.weapons[2].levels[2].purchaseMoney = 35000;
        db.weapons[2].levels[0].purchaseTimeHours = 4;
        db.weapons[2].levels[1].purchaseTimeHours = 6;
        db.weapons[2].levels[2].purchaseTimeHours = 8;
        db.weapons[2].levels[0].purchaseTimeMinutes = 5;
        db.weapons[2].levels[1].purchaseTimeMinutes = 10;
        db.weapons[2].levels[2].purchaseTimeMinutes = 20;
        db.weapons[2].levels[0].visualDamage = 900;
		db.weapons[2].levels[1].visualDamage = 1500;
		db.weapons[2].levels[2].visualDamage = 2100;
		db.weapons[2].levels[0].visualRange = 13;
		db.weapons[2].levels[1].visualRange = 21;
		db.weapons[2].levels[2].visualRange = 29;
		db.weapons[2].levels[0].visualRate = 38;
		db.weapons[2].levels[1].visualRate = 48;
		db.weapons[2].levels[2].visualRate = 58;
    }

    /// <summary>
    /// Writes weapon slot 3, with a low funcRate of 0.11 and a small funcDamage. The funcDamage
    /// values match visualDamage × 0.11: 1200 × 0.11 = 132, 1650 × 0.11 = 181.5 written as 182, and
    /// 2100 × 0.11 = 231. From this slot on, funcRange steps by 3 per level instead of 2.
    /// </summary>
    void        InitWeapon_04()
    {
		db.weapons[3].levels[0].funcDamage = 132;			
		db.weapons[3].levels[1].funcDamage = 182;			
		db.weapons[3].levels[2].funcDamage = 231;
        db.weapons[3].levels[0].funcRange = 15;
        db.weapons[3].levels[1].funcRange = 18;
        db.weapons[3].levels[2].funcRange = 21;
        db.weapons[3].levels[0].funcRate = 0.11f;
        db.weapons[3].levels[1].funcRate = 0.11f;
        db.weapons[3].levels[2].funcRate = 0.11f;
        db.weapons[3].levels[0].funcSpreadMaximum = 4;
        db.weapons[3].levels[1].funcSpreadMaximum = 4;
        db.weapons[3].levels[2].funcSpreadMaximum = 4;
        db.weapons[3].levels[0].funcSpreadMinimum = 1;
        db.weapons[3].levels[1].funcSpreadMinimum = 1;
        db.weapons[3].levels[2].funcSpreadMinimum = 1;
        // Gold rises by 150 per level: 300, 450, 600.
        db.weapons[3].levels[0].purchaseGold = 300;
        db.weapons[3].levels[1].purchaseGold = 450;
        db.weapons[3].levels[2].purchaseGold = 600;
        db.weapons[3].levels[0].purchaseMoney = 20000;
        db.weapons[3].levels[1].purchaseMoney = 22500;
        // Money rises unevenly: 20000, then 22500 (+2500), then 35000 (+12500).
        db.weapons[3].levels[2].purchaseMoney = 35000;
        db.weapons[3].levels[0].purchaseTimeHours = 5;
        db.weapons[3].levels[1].purchaseTimeHours = 7;
        db.weapons[3].levels[2].purchaseTimeHours = 10;
        db.weapons[3].levels[0].purchaseTimeMinutes = 5;
        // Level 1 is the first in the class with 40 minutes, giving 7 hours 40 minutes.
        db.weapons[3].levels[1].purchaseTimeMinutes = 40;
        db.weapons[3].levels[2].purchaseTimeMinutes = 20;
        // visualDamage steps by 450 here (1200, 1650, 2100) instead of 600.
        db.weapons[3].levels[0].visualDamage = 1200;
		db.weapons[3].levels[1].visualDamage = 1650;
		db.weapons[3].levels[2].visualDamage = 2100;
		db.weapons[3].levels[0].visualRange = 16;
		db.weapons[3].levels[1].visualRange = 24;
		db.weapons[3].levels[2].visualRange = 32;
		db.weapons[3].levels[0].visualRate = 45;
		db.weapons[3].levels[1].visualRate = 55;
		db.weapons[3].levels[2].visualRate = 65;
    }

    /// <summary>
    /// Writes weapon slot 4. funcDamage matches visualDamage × 0.1 at each level (1400 → 140, 1800
    /// → 180, 2300 → 230). Hours grow by 3 per level (6, 9, 12), money by 10000 (25000, 35000,
    /// 45000) and gold by 120 (360, 480, 600).
    /// </summary>
    void        InitWeapon_05()
    {
		db.weapons[4].levels[0].funcDamage = 140;			
		db.weapons[4].levels[1].funcDamage = 180;			
		db.weapons[4].levels[2].funcDamage = 230;
        db.weapons[4].levels[0].funcRange = 16;
        db.weapons[4].levels[1].funcRange = 19;
        db.weapons[4].levels[2].funcRange = 22;
        db.weapons[4].levels[0].funcRate = 0.1f;
        db.weapons[4].levels[1].funcRate = 0.1f;
        db.weapons[4].levels[2].funcRate = 0.1f;
        db.weapons[4].levels[0].funcSpreadMaximum = 4;
        db.weapons[4].levels[1].funcSpreadMaximum = 4;
        db.weapons[4].levels[2].funcSpreadMaximum = 4;
        db.weapons[4].levels[0].funcSpreadMinimum = 1;
        db.weapons[4].levels[1].funcSpreadMinimum = 1;
        db.weapons[4].levels[2].funcSpreadMinimum = 1;
        db.weapons[4].levels[0].purchaseGold = 360;
        db.weapons[4].levels[1].purchaseGold = 480;
        db.weapons[4].levels[2].purchaseGold = 600;
        db.weapons[4].levels[0].purchaseMoney = 25000;
        db.weapons[4].levels[1].purchaseMoney = 35000;
        db.weapons[4].levels[2].purchaseMoney = 45000;
        db.weapons[4].levels[0].purchaseTimeHours = 6;
        db.weapons[4].levels[1].purchaseTimeHours = 9;
        db.weapons[4].levels[2].purchaseTimeHours = 12;
        db.weapons[4].levels[0].purchaseTimeMinutes = 5;
        db.weapons[4].levels[1].purchaseTimeMinutes = 10;
        db.weapons[4].levels[2].purchaseTimeMinutes = 20;
        db.weapons[4].levels[0].visualDamage = 1400;
		db.weapons[4].levels[1].visualDamage = 1800;
		db.weapons[4].levels[2].visualDamage = 2300;
		// visualRange starts at 20 here, four above funcRange's 16, and still steps by 8.
		db.weapons[4].levels[0].visualRange = 20;
		db.weapons[4].levels[1].visualRange = 28;
		db.weapons[4].levels[2].visualRange = 36;
		db.weapons[4].levels[0].visualRate = 50;
		db.weapons[4].levels[1].visualRate = 60;
		db.weapons[4].levels[2].visualRate = 70;
    }

    /// <summary>
    /// Writes weapon slot 5. Like slot 0, its level 0 costs no gold and 1000 money. funcDamage
    /// doubles and triples its base (72, 144, 216), matching visualDamage × 0.12, for example 600 ×
    /// 0.12 = 72. funcRange starts at 23, well above the slots written before it.
    /// </summary>
    void        InitWeapon_06()
    {
		db.weapons[5].levels[0].funcDamage = 72;			
		db.weapons[5].levels[1].funcDamage = 144;			
		db.weapons[5].levels[2].funcDamage = 216;
        db.weapons[5].levels[0].funcRange = 23;
        db.weapons[5].levels[1].funcRange = 26;
        db.weapons[5].levels[2].funcRange = 29;
        db.weapons[5].levels[0].funcRate = 0.12f;
        db.weapons[5].levels[1].funcRate = 0.12f;
        db.weapons[5].levels[2].funcRate = 0.12f;
        db.weapons[5].levels[0].funcSpreadMaximum = 4;
        db.weapons[5].levels[1].funcSpreadMaximum = 4;
        db.weapons[5].levels[2].funcSpreadMaximum = 4;
        db.weapons[5].levels[0].funcSpreadMinimum = 1;
        db.weapons[5].levels[1].funcSpreadMinimum = 1;
        db.weapons[5].levels[2].funcSpreadMinimum = 1;
        db.weapons[5].levels[0].purchaseGold = 0;
        db.weapons[5].levels[1].purchaseGold = 120;
        db.weapons[5].levels[2].purchaseGold = 300;
        db.weapons[5].levels[0].purchaseMoney = 1000;
        // The jump from 1000 to 30000 money between level 0 and level 1 is the largest ratio
        // between neighbouring levels of any weapon here.
        db.weapons[5].levels[1].purchaseMoney = 30000;
        db.weapons[5].levels[2].purchaseMoney = 40000;
        // Level 0 takes 2 hours 5 minutes even though it costs no gold, so a zero purchaseGold
        // does not go with zero time in this slot.
        db.weapons[5].levels[0].purchaseTimeHours = 2;
        db.weapons[5].levels[1].purchaseTimeHours = 4;
        db.weapons[5].levels[2].purchaseTimeHours = 5;
        db.weapons[5].levels[0].purchaseTimeMinutes = 5;
        db.weapons[5].levels[1].purchaseTimeMinutes = 20;
        db.weapons[5].levels[2].purchaseTimeMinutes = 20;
        db.weapons[5].levels[0].visualDamage = 600;
		db.weapons[5].levels[1].visualDamage = 1200;
		db.weapons[5].levels[2].visualDamage = 1800;
		db.weapons[5].levels[0].visualRange = 23;
		db.weapons[5].levels[1].visualRange = 31;
		db.weapons[5].levels[2].visualRange = 39;
		db.weapons[5].levels[0].visualRate = 45;
		db.weapons[5].levels[1].visualRate = 55;
		db.weapons[5].levels[2].visualRate = 65;
    }

    /// <summary>
    /// Writes weapon slot 6, where every field steps evenly: funcDamage +72 (108, 180, 252),
    /// funcRange +3, money +10000, visualDamage +600, visualRange +8, visualRate +10. funcDamage
    /// equals visualDamage × 0.12, and gold is 60 per hour: 3, 5 and 8 hours go with 180, 300 and
    /// 480.
    /// </summary>
    void        InitWeapon_07()
    {
		db.weapons[6].levels[0].funcDamage = 108;			
		db.weapons[6].levels[1].funcDamage = 180;			
		db.weapons[6].levels[2].funcDamage = 252;
        db.weapons[6].levels[0].funcRange = 24;
        db.weapons[6].levels[1].funcRange = 27;
        db.weapons[6].levels[2].funcRange = 30;
        db.weapons[6].levels[0].funcRate = 0.12f;
        db.weapons[6].levels[1].funcRate = 0.12f;
        db.weapons[6].levels[2].funcRate = 0.12f;
        db.weapons[6].levels[0].funcSpreadMaximum = 4;
        db.weapons[6].levels[1].funcSpreadMaximum = 4;
        db.weapons[6].levels[2].funcSpreadMaximum = 4;
        db.weapons[6].levels[0].funcSpreadMinimum = 1;
        db.weapons[6].levels[1].funcSpreadMinimum = 1;
        db.weapons[6].levels[2].funcSpreadMinimum = 1;
        db.weapons[6].levels[0].purchaseGold = 180;
        db.weapons[6].levels[1].purchaseGold = 300;
        db.weapons[6].levels[2].purchaseGold = 480;
        // Money starts at 35000 here, above every level-0 price in slots 0 to 5.
        db.weapons[6].levels[0].purchaseMoney = 35000;
        db.weapons[6].levels[1].purchaseMoney = 45000;
        db.weapons[6].levels[2].purchaseMoney = 55000;
        db.weapons[6].levels[0].purchaseTimeHours = 3;
        db.weapons[6].levels[1].purchaseTimeHours = 5;
        db.weapons[6].levels[2].purchaseTimeHours = 8;
        db.weapons[6].levels[0].purchaseTimeMinutes = 5;
        db.weapons[6].levels[1].purchaseTimeMinutes = 10;
        db.weapons[6].levels[2].purchaseTimeMinutes = 20;
        db.weapons[6].levels[0].visualDamage = 900;
		db.weapons[6].levels[1].visualDamage = 1500;
		db.weapons[6].levels[2].visualDamage = 2100;
		db.weapons[6].levels[0].visualRange = 26;
		db.weapons[6].levels[1].visualRange = 34;
		db.weapons[6].levels[2].visualRange = 42;
		db.weapons[6].levels[0].visualRate = 47;
		db.weapons[6].levels[1].visualRate = 57;
		db.weapons[6].levels[2].visualRate = 67;
    }

    /// <summary>
    /// Writes weapon slot 7. funcDamage matches visualDamage × 0.12 (1200 → 144, 1800 → 216, 2400 →
    /// 288), in equal +72 steps. Level 2 keeps minutes at 10 where most weapons use 20, so its time
    /// is 9 hours 10 minutes.
    /// </summary>
    void        InitWeapon_08()
    {
		db.weapons[7].levels[0].funcDamage = 144;			
		db.weapons[7].levels[1].funcDamage = 216;			
		db.weapons[7].levels[2].funcDamage = 288;
        db.weapons[7].levels[0].funcRange = 25;
        db.weapons[7].levels[1].funcRange = 28;
        db.weapons[7].levels[2].funcRange = 31;
        db.weapons[7].levels[0].funcRate = 0.12f;
        db.weapons[7].levels[1].funcRate = 0.12f;
        db.weapons[7].levels[2].funcRate = 0.12f;
        db.weapons[7].levels[0].funcSpreadMaximum = 4;
        db.weapons[7].levels[1].funcSpreadMaximum = 4;
        db.weapons[7].levels[2].funcSpreadMaximum = 4;
        db.weapons[7].levels[0].funcSpreadMinimum = 1;
        db.weapons[7].levels[1].funcSpreadMinimum = 1;
        db.weapons[7].levels[2].funcSpreadMinimum = 1;
        db.weapons[7].levels[0].purchaseGold = 240;
        // Gold rises 240, 330, 510 (+90, then +180) while hours rise 4, 6, 9.
        db.weapons[7].levels[1].purchaseGold = 330;
        db.weapons[7].levels[2].purchaseGold = 510;
        db.weapons[7].levels[0].purchaseMoney = 40000;
        db.weapons[7].levels[1].purchaseMoney = 50000;
        db.weapons[7].levels[2].purchaseMoney = 60000;
        db.weapons[7].levels[0].purchaseTimeHours = 4;
        db.weapons[7].levels[1].purchaseTimeHours = 6;
        db.weapons[7].levels[2].purchaseTimeHours = 9;
        db.weapons[7].levels[0].purchaseTimeMinutes = 5;
        db.weapons[7].levels[1].purchaseTimeMinutes = 10;
        db.weapons[7].levels[2].purchaseTimeMinutes = 10;
        db.weapons[7].levels[0].visualDamage = 1200;
		db.weapons[7].levels[1].visualDamage = 1800;
		db.weapons[7].levels[2].visualDamage = 2400;
		db.weapons[7].levels[0].visualRange = 29;
		db.weapons[7].levels[1].visualRange = 37;
		db.weapons[7].levels[2].visualRange = 45;
		db.weapons[7].levels[0].visualRate = 49;
		db.weapons[7].levels[1].visualRate = 59;
		db.weapons[7].levels[2].visualRate = 69;
    }

    /// <summary>
    /// Writes weapon slot 8. funcDamage 180, 246, 312 steps by 66, which is the +550 visualDamage
    /// step times 0.12; 1500 × 0.12 = 180 at level 0. Level 1 takes 7 hours 40 minutes, like level
    /// 1 of slot 3.
    /// </summary>
    void        InitWeapon_09()
    {
		db.weapons[8].levels[0].funcDamage = 180;			
		db.weapons[8].levels[1].funcDamage = 246;			
		db.weapons[8].levels[2].funcDamage = 312;
        db.weapons[8].levels[0].funcRange = 26;
        db.weapons[8].levels[1].funcRange = 29;
        db.weapons[8].levels[2].funcRange = 32;
        db.weapons[8].levels[0].funcRate = 0.12f;
        db.weapons[8].levels[1].funcRate = 0.12f;
        db.weapons[8].levels[2].funcRate = 0.12f;
        db.weapons[8].levels[0].funcSpreadMaximum = 4;
        db.weapons[8].levels[1].funcSpreadMaximum = 4;
        db.weapons[8].levels[2].funcSpreadMaximum = 4;
        db.weapons[8].levels[0].funcSpreadMinimum = 1;
        db.weapons[8].levels[1].funcSpreadMinimum = 1;
        db.weapons[8].levels[2].funcSpreadMinimum = 1;
        // Gold rises by 90 per level, 360, 450, 540, while money rises by 10000.
        db.weapons[8].levels[0].purchaseGold = 360;
        db.weapons[8].levels[1].purchaseGold = 450;
        db.weapons[8].levels[2].purchaseGold = 540;
        db.weapons[8].levels[0].purchaseMoney = 45000;
        db.weapons[8].levels[1].purchaseMoney = 55000;
        db.weapons[8].levels[2].purchaseMoney = 65000;
        db.weapons[8].levels[0].purchaseTimeHours = 6;
        db.weapons[8].levels[1].purchaseTimeHours = 7;
        db.weapons[8].levels[2].purchaseTimeHours = 9;
        db.weapons[8].levels[0].purchaseTimeMinutes = 5;
        db.weapons[8].levels[1].purchaseTimeMinutes = 40;
        db.weapons[8].levels[2].purchaseTimeMinutes = 20;
        db.weapons[8].levels[0].visualDamage = 1500;
		db.weapons[8].levels[1].visualDamage = 2050;
		db.weapons[8].levels[2].visualDamage = 2600;
		db.weapons[8].levels[0].visualRange = 32;
		db.weapons[8].levels[1].visualRange = 40;
		db.weapons[8].levels[2].visualRange = 48;
		db.weapons[8].levels[0].visualRate = 51;
		db.weapons[8].levels[1].visualRate = 61;
		db.weapons[8].levels[2].visualRate = 71;
    }

    /// <summary>
    /// Writes weapon slot 9. Costs step evenly: gold 480, 600, 720 (+120, and 60 times the 8, 10,
    /// 12 hours), money +15000 and hours +2. funcDamage climbs 190, 300, 372, and visualRange
    /// starts at 30, three above funcRange.
    /// </summary>
    void        InitWeapon_10()
    {
		db.weapons[9].levels[0].funcDamage = 190;			
		db.weapons[9].levels[1].funcDamage = 300;			
		db.weapons[9].levels[2].funcDamage = 372;
        db.weapons[9].levels[0].funcRange = 27;
        db.weapons[9].levels[1].funcRange = 30;
        db.weapons[9].levels[2].funcRange = 33;
        db.weapons[9].levels[0].funcRate = 0.12f;
        db.weapons[9].levels[1].funcRate = 0.12f;
        db.weapons[9].levels[2].funcRate = 0.12f;
        db.weapons[9].levels[0].funcSpreadMaximum = 4;
        db.weapons[9].levels[1].funcSpreadMaximum = 4;
        db.weapons[9].levels[2].funcSpreadMaximum = 4;
        db.weapons[9].levels[0].funcSpreadMinimum = 1;
        db.weapons[9].levels[1].funcSpreadMinimum = 1;
        db.weapons[9].levels[2].funcSpreadMinimum = 1;
        db.weapons[9].levels[0].purchaseGold = 480;
        db.weapons[9].levels[1].purchaseGold = 600;
        db.weapons[9].levels[2].purchaseGold = 720;
        db.weapons[9].levels[0].purchaseMoney = 50000;
        db.weapons[9].levels[1].purchaseMoney = 65000;
        db.weapons[9].levels[2].purchaseMoney = 80000;
        db.weapons[9].levels[0].purchaseTimeHours = 8;
        db.weapons[9].levels[1].purchaseTimeHours = 10;
        db.weapons[9].levels[2].purchaseTimeHours = 12;
        db.weapons[9].levels[0].purchaseTimeMinutes = 5;
        db.weapons[9].levels[1].purchaseTimeMinutes = 10;
        db.weapons[9].levels[2].purchaseTimeMinutes = 20;
        // visualDamage steps by 600 (1900, 2500, 3100) and visualRate by 10.
        db.weapons[9].levels[0].visualDamage = 1900;
		db.weapons[9].levels[1].visualDamage = 2500;
		db.weapons[9].levels[2].visualDamage = 3100;
		db.weapons[9].levels[0].visualRange = 30;
		db.weapons[9].levels[1].visualRange = 38;
		db.weapons[9].levels[2].visualRange = 46;
		db.weapons[9].levels[0].visualRate = 54;
		db.weapons[9].levels[1].visualRate = 64;
		db.weapons[9].levels[2].visualRate = 74;
    }

    /// <summary>
    /// Writes weapon slot 10, the first weapon whose minutes run 10, 20, 40, a pattern every later
    /// slot repeats. funcDamage matches visualDamage × 0.12 (2200 → 264, 2750 → 330, 3300 → 396).
    /// Level 0 is also the first to need 10 hours.
    /// </summary>
    void        InitWeapon_11()
    {
		db.weapons[10].levels[0].funcDamage = 264;			
		db.weapons[10].levels[1].funcDamage = 330;			
		db.weapons[10].levels[2].funcDamage = 396;
        db.weapons[10].levels[0].funcRange = 28;
        db.weapons[10].levels[1].funcRange = 31;
        db.weapons[10].levels[2].funcRange = 34;
        db.weapons[10].levels[0].funcRate = 0.12f;
        db.weapons[10].levels[1].funcRate = 0.12f;
        db.weapons[10].levels[2].funcRate = 0.12f;
        db.weapons[10].levels[0].funcSpreadMaximum = 4;
        db.weapons[10].levels[1].funcSpreadMaximum = 4;
        db.weapons[10].levels[2].funcSpreadMaximum = 4;
        db.weapons[10].levels[0].funcSpreadMinimum = 1;
        db.weapons[10].levels[1].funcSpreadMinimum = 1;
        db.weapons[10].levels[2].funcSpreadMinimum = 1;
        db.weapons[10].levels[0].purchaseGold = 600;
        db.weapons[10].levels[1].purchaseGold = 750;
        db.weapons[10].levels[2].purchaseGold = 900;
        db.weapons[10].levels[0].purchaseMoney = 60000;
        db.weapons[10].levels[1].purchaseMoney = 75000;
        db.weapons[10].levels[2].purchaseMoney = 90000;
        db.weapons[10].levels[0].purchaseTimeHours = 10;
        db.weapons[10].levels[1].purchaseTimeHours = 12;
        db.weapons[10].levels[2].purchaseTimeHours = 15;
        db.weapons[10].levels[0].purchaseTimeMinutes = 10;
        db.weapons[10].levels[1].purchaseTimeMinutes = 20;
        db.weapons[10].levels[2].purchaseTimeMinutes = 40;
        db.weapons[10].levels[0].visualDamage = 2200;
		db.weapons[10].levels[1].visualDamage = 2750;
		db.weapons[10].levels[2].visualDamage = 3300;
		// visualRange steps unevenly here, 34, 41, 50 (+7, +9), instead of the +8 of most weapons.
		db.weapons[10].levels[0].visualRange = 34;
		db.weapons[10].levels[1].visualRange = 41;
		db.weapons[10].levels[2].visualRange = 50;
		db.weapons[10].levels[0].visualRate = 57;
		db.weapons[10].levels[1].visualRate = 67;
		db.weapons[10].levels[2].visualRate = 77;
    }

    /// <summary>
    /// Writes weapon slot 11, with funcDamage from 1250 to 1850 and funcRate 0.5. Gold is 60 per
    /// hour on all levels: 12, 15 and 18 hours go with 720, 900 and 1080. Money steps by 15000 up
    /// to 100000.
    /// </summary>
    void        InitWeapon_12()
    {
		db.weapons[11].levels[0].funcDamage = 1250;			
		db.weapons[11].levels[1].funcDamage = 1600;			
		db.weapons[11].levels[2].funcDamage = 1850;
        db.weapons[11].levels[0].funcRange = 29;
        db.weapons[11].levels[1].funcRange = 32;
        db.weapons[11].levels[2].funcRange = 35;
        db.weapons[11].levels[0].funcRate = 0.5f;
        db.weapons[11].levels[1].funcRate = 0.5f;
        db.weapons[11].levels[2].funcRate = 0.5f;
        db.weapons[11].levels[0].funcSpreadMaximum = 4;
        db.weapons[11].levels[1].funcSpreadMaximum = 4;
        db.weapons[11].levels[2].funcSpreadMaximum = 4;
        db.weapons[11].levels[0].funcSpreadMinimum = 1;
        db.weapons[11].levels[1].funcSpreadMinimum = 1;
        db.weapons[11].levels[2].funcSpreadMinimum = 1;
        db.weapons[11].levels[0].purchaseGold = 720;
        db.weapons[11].levels[1].purchaseGold = 900;
        db.weapons[11].levels[2].purchaseGold = 1080;
        db.weapons[11].levels[0].purchaseMoney = 70000;
        db.weapons[11].levels[1].purchaseMoney = 85000;
        db.weapons[11].levels[2].purchaseMoney = 100000;
        db.weapons[11].levels[0].purchaseTimeHours = 12;
        db.weapons[11].levels[1].purchaseTimeHours = 15;
        db.weapons[11].levels[2].purchaseTimeHours = 18;
        db.weapons[11].levels[0].purchaseTimeMinutes = 10;
        db.weapons[11].levels[1].purchaseTimeMinutes = 20;
        db.weapons[11].levels[2].purchaseTimeMinutes = 40;
        db.weapons[11].levels[0].visualDamage = 2500;
		db.weapons[11].levels[1].visualDamage = 3100;
		db.weapons[11].levels[2].visualDamage = 3700;
		// visualRange rises only 2 from level 0 to level 1 (38 to 40), then 8.
		db.weapons[11].levels[0].visualRange = 38;
		db.weapons[11].levels[1].visualRange = 40;
		db.weapons[11].levels[2].visualRange = 48;
		db.weapons[11].levels[0].visualRate = 65;
		db.weapons[11].levels[1].visualRate = 75;
		db.weapons[11].levels[2].visualRate = 85;
    }

    /// <summary>
    /// Writes weapon slot 12. funcDamage matches visualDamage × 0.12 (3000 → 360, 3600 → 432, 4200
    /// → 504). Money steps by 20000 (80000, 100000, 120000), and hours rise by 3 and then 4.
    /// </summary>
    void        InitWeapon_13()
    {
		db.weapons[12].levels[0].funcDamage = 360;			
		db.weapons[12].levels[1].funcDamage = 432;			
		db.weapons[12].levels[2].funcDamage = 504;
        db.weapons[12].levels[0].funcRange = 30;
        db.weapons[12].levels[1].funcRange = 33;
        db.weapons[12].levels[2].funcRange = 36;
        db.weapons[12].levels[0].funcRate = 0.12f;
        db.weapons[12].levels[1].funcRate = 0.12f;
        db.weapons[12].levels[2].funcRate = 0.12f;
        db.weapons[12].levels[0].funcSpreadMaximum = 4;
        db.weapons[12].levels[1].funcSpreadMaximum = 4;
        db.weapons[12].levels[2].funcSpreadMaximum = 4;
        db.weapons[12].levels[0].funcSpreadMinimum = 1;
        db.weapons[12].levels[1].funcSpreadMinimum = 1;
        db.weapons[12].levels[2].funcSpreadMinimum = 1;
        // Gold rises 840, 1050, 1200 (+210, then +150).
        db.weapons[12].levels[0].purchaseGold = 840;
        db.weapons[12].levels[1].purchaseGold = 1050;
        db.weapons[12].levels[2].purchaseGold = 1200;
        db.weapons[12].levels[0].purchaseMoney = 80000;
        db.weapons[12].levels[1].purchaseMoney = 100000;
        db.weapons[12].levels[2].purchaseMoney = 120000;
        db.weapons[12].levels[0].purchaseTimeHours = 14;
        db.weapons[12].levels[1].purchaseTimeHours = 17;
        db.weapons[12].levels[2].purchaseTimeHours = 21;
        db.weapons[12].levels[0].purchaseTimeMinutes = 10;
        db.weapons[12].levels[1].purchaseTimeMinutes = 20;
        db.weapons[12].levels[2].purchaseTimeMinutes = 40;
        db.weapons[12].levels[0].visualDamage = 3000;
		db.weapons[12].levels[1].visualDamage = 3600;
		db.weapons[12].levels[2].visualDamage = 4200;
		db.weapons[12].levels[0].visualRange = 41;
		db.weapons[12].levels[1].visualRange = 49;
		db.weapons[12].levels[2].visualRange = 57;
		db.weapons[12].levels[0].visualRate = 60;
		db.weapons[12].levels[1].visualRate = 70;
		db.weapons[12].levels[2].visualRate = 80;
    }

    /// <summary>
    /// Writes weapon slot 13. funcDamage matches visualDamage × 0.12 (3500 → 420, 4050 → 486, 4600
    /// → 552). Gold is 60 per hour on all levels: 16, 20 and 24 hours go with 960, 1200 and 1440.
    /// Level 2 reaches 24 hours 40 minutes, so hours are not wrapped into days.
    /// </summary>
    void        InitWeapon_14()
    {
		db.weapons[13].levels[0].funcDamage = 420;			
		db.weapons[13].levels[1].funcDamage = 486;			
		db.weapons[13].levels[2].funcDamage = 552;
        db.weapons[13].levels[0].funcRange = 31;
        db.weapons[13].levels[1].funcRange = 34;
        db.weapons[13].levels[2].funcRange = 37;
        db.weapons[13].levels[0].funcRate = 0.12f;
        db.weapons[13].levels[1].funcRate = 0.12f;
        db.weapons[13].levels[2].funcRate = 0.12f;
        db.weapons[13].levels[0].funcSpreadMaximum = 4;
        db.weapons[13].levels[1].funcSpreadMaximum = 4;
        db.weapons[13].levels[2].funcSpreadMaximum = 4;
        db.weapons[13].levels[0].funcSpreadMinimum = 1;
        db.weapons[13].levels[1].funcSpreadMinimum = 1;
        db.weapons[13].levels[2].funcSpreadMinimum = 1;
        db.weapons[13].levels[0].purchaseGold = 960;
        db.weapons[13].levels[1].purchaseGold = 1200;
        db.weapons[13].levels[2].purchaseGold = 1440;
        db.weapons[13].levels[0].purchaseMoney = 90000;
        db.weapons[13].levels[1].purchaseMoney = 110000;
        db.weapons[13].levels[2].purchaseMoney = 130000;
        db.weapons[13].levels[0].purchaseTimeHours = 16;
        db.weapons[13].levels[1].purchaseTimeHours = 20;
        db.weapons[13].levels[2].purchaseTimeHours = 24;
        db.weapons[13].levels[0].purchaseTimeMinutes = 10;
        db.weapons[13].levels[1].purchaseTimeMinutes = 20;
        db.weapons[13].levels[2].purchaseTimeMinutes = 40;
        db.weapons[13].levels[0].visualDamage = 3500;
		db.weapons[13].levels[1].visualDamage = 4050;
		db.weapons[13].levels[2].visualDamage = 4600;
		db.weapons[13].levels[0].visualRange = 44;
		db.weapons[13].levels[1].visualRange = 52;
		db.weapons[13].levels[2].visualRange = 60;
		db.weapons[13].levels[0].visualRate = 63;
		db.weapons[13].levels[1].visualRate = 73;
		db.weapons[13].levels[2].visualRate = 83;
    }

    /// <summary>
    /// Writes weapon slot 14, which has the highest money cost of any weapon here, up to 150000.
    /// funcDamage matches visualDamage × 0.3 (4100 → 1230, 4550 → 1365, 5000 → 1500). Level 2 takes
    /// 30 hours 40 minutes.
    /// </summary>
    void        InitWeapon_15()
    {
		db.weapons[14].levels[0].funcDamage = 1230;			
		db.weapons[14].levels[1].funcDamage = 1365;			
		db.weapons[14].levels[2].funcDamage = 1500;
        db.weapons[14].levels[0].funcRange = 32;
        db.weapons[14].levels[1].funcRange = 35;
        db.weapons[14].levels[2].funcRange = 38;
        db.weapons[14].levels[0].funcRate = 0.3f;
        db.weapons[14].levels[1].funcRate = 0.3f;
        db.weapons[14].levels[2].funcRate = 0.3f;
        db.weapons[14].levels[0].funcSpreadMaximum = 4;
        db.weapons[14].levels[1].funcSpreadMaximum = 4;
        db.weapons[14].levels[2].funcSpreadMaximum = 4;
        db.weapons[14].levels[0].funcSpreadMinimum = 1;
        db.weapons[14].levels[1].funcSpreadMinimum = 1;
        db.weapons[14].levels[2].funcSpreadMinimum = 1;
        // Gold rises 980, 1440, 1800 while hours rise by 6 per level (18, 24, 30).
        db.weapons[14].levels[0].purchaseGold = 980;
        db.weapons[14].levels[1].purchaseGold = 1440;
        db.weapons[14].levels[2].purchaseGold = 1800;
        db.weapons[14].levels[0].purchaseMoney = 100000;
        db.weapons[14].levels[1].purchaseMoney = 125000;
        db.weapons[14].levels[2].purchaseMoney = 150000;
        db.weapons[14].levels[0].purchaseTimeHours = 18;
        db.weapons[14].levels[1].purchaseTimeHours = 24;
        db.weapons[14].levels[2].purchaseTimeHours = 30;
        db.weapons[14].levels[0].purchaseTimeMinutes = 10;
        db.weapons[14].levels[1].purchaseTimeMinutes = 20;
        db.weapons[14].levels[2].purchaseTimeMinutes = 40;
        db.weapons[14].levels[0].visualDamage = 4100;
		db.weapons[14].levels[1].visualDamage = 4550;
		db.weapons[14].levels[2].visualDamage = 5000;
		// visualRange steps by 7 here (47, 54, 61) instead of 8.
		db.weapons[14].levels[0].visualRange = 47;
		db.weapons[14].levels[1].visualRange = 54;
		db.weapons[14].levels[2].visualRange = 61;
		db.weapons[14].levels[0].visualRate = 65;
		db.weapons[14].levels[1].visualRate = 75;
		db.weapons[14].levels[2].visualRate = 85;
    }

    /// <summary>
    /// Writes weapon slot 15, with 0.08, the lowest funcRate in the class, shared only with slot
    /// 16. funcDamage matches visualDamage × 0.08 (1800 → 144, 2250 → 180, 2700 → 216). Gold is 60
    /// per hour on all levels (12, 18, 24 go with 720, 1080, 1440). Its money cost, 30000 to 50000,
    /// is lower than that of the slots numbered just before it.
    /// </summary>
    void        InitWeapon_16()
    {
		db.weapons[15].levels[0].funcDamage = 144;			
		db.weapons[15].levels[1].funcDamage = 180;			
		db.weapons[15].levels[2].funcDamage = 216;
        // funcRange and visualRange both start at 30 here, below the 38 reached by slot 14, so
        // range does not keep rising from one slot to the next.
        db.weapons[15].levels[0].funcRange = 30;
        db.weapons[15].levels[1].funcRange = 33;
        db.weapons[15].levels[2].funcRange = 36;
        db.weapons[15].levels[0].funcRate = 0.08f;
        db.weapons[15].levels[1].funcRate = 0.08f;
        db.weapons[15].levels[2].funcRate = 0.08f;
        db.weapons[15].levels[0].funcSpreadMaximum = 4;
        db.weapons[15].levels[1].funcSpreadMaximum = 4;
        db.weapons[15].levels[2].funcSpreadMaximum = 4;
        db.weapons[15].levels[0].funcSpreadMinimum = 1;
        db.weapons[15].levels[1].funcSpreadMinimum = 1;
        db.weapons[15].levels[2].funcSpreadMinimum = 1;
        db.weapons[15].levels[0].purchaseGold = 720;
        db.weapons[15].levels[1].purchaseGold = 1080;
        db.weapons[15].levels[2].purchaseGold = 1440;
        db.weapons[15].levels[0].purchaseMoney = 30000;
        db.weapons[15].levels[1].purchaseMoney = 40000;
        db.weapons[15].levels[2].purchaseMoney = 50000;
        db.weapons[15].levels[0].purchaseTimeHours = 12;
        db.weapons[15].levels[1].purchaseTimeHours = 18;
        db.weapons[15].levels[2].purchaseTimeHours = 24;
        db.weapons[15].levels[0].purchaseTimeMinutes = 10;
        db.weapons[15].levels[1].purchaseTimeMinutes = 20;
        db.weapons[15].levels[2].purchaseTimeMinutes = 40;
        db.weapons[15].levels[0].visualDamage = 1800;
		db.weapons[15].levels[1].visualDamage = 2250;
		db.weapons[15].levels[2].visualDamage = 2700;
		db.weapons[15].levels[0].visualRange = 30;
		db.weapons[15].levels[1].visualRange = 38;
		db.weapons[15].levels[2].visualRange = 46;
		db.weapons[15].levels[0].visualRate = 65;
		db.weapons[15].levels[1].visualRate = 75;
		db.weapons[15].levels[2].visualRate = 85;
    }

    /// <summary>
    /// Writes weapon slot 16, the other weapon with funcRate 0.08; its funcDamage matches
    /// visualDamage × 0.08 (2500 → 200, 3100 → 248, 3700 → 296). Its visualRate reaches 90, the
    /// highest visualRate in the class.
    /// </summary>
    void        InitWeapon_17()
    {
		db.weapons[16].levels[0].funcDamage = 200;			
		db.weapons[16].levels[1].funcDamage = 248;			
		db.weapons[16].levels[2].funcDamage = 296;
        db.weapons[16].levels[0].funcRange = 33;
        db.weapons[16].levels[1].funcRange = 36;
        db.weapons[16].levels[2].funcRange = 39;
        db.weapons[16].levels[0].funcRate = 0.08f;
        db.weapons[16].levels[1].funcRate = 0.08f;
        db.weapons[16].levels[2].funcRate = 0.08f;
        db.weapons[16].levels[0].funcSpreadMaximum = 4;
        db.weapons[16].levels[1].funcSpreadMaximum = 4;
        db.weapons[16].levels[2].funcSpreadMaximum = 4;
        db.weapons[16].levels[0].funcSpreadMinimum = 1;
        db.weapons[16].levels[1].funcSpreadMinimum = 1;
        db.weapons[16].levels[2].funcSpreadMinimum = 1;
        db.weapons[16].levels[0].purchaseGold = 1080;
        // Gold rises 1080, 1300, 1800 while hours rise 18, 24, 30.
        db.weapons[16].levels[1].purchaseGold = 1300;
        db.weapons[16].levels[2].purchaseGold = 1800;
        db.weapons[16].levels[0].purchaseMoney = 40000;
        db.weapons[16].levels[1].purchaseMoney = 50000;
        db.weapons[16].levels[2].purchaseMoney = 65000;
        db.weapons[16].levels[0].purchaseTimeHours = 18;
        db.weapons[16].levels[1].purchaseTimeHours = 24;
        db.weapons[16].levels[2].purchaseTimeHours = 30;
        db.weapons[16].levels[0].purchaseTimeMinutes = 10;
        db.weapons[16].levels[1].purchaseTimeMinutes = 20;
        db.weapons[16].levels[2].purchaseTimeMinutes = 40;
        db.weapons[16].levels[0].visualDamage = 2500;
		db.weapons[16].levels[1].visualDamage = 3100;
		db.weapons[16].levels[2].visualDamage = 3700;
		db.weapons[16].levels[0].visualRange = 33;
		db.weapons[16].levels[1].visualRange = 41;
		db.weapons[16].levels[2].visualRange = 49;
		db.weapons[16].levels[0].visualRate = 70;
		db.weapons[16].levels[1].visualRate = 80;
		db.weapons[16].levels[2].visualRate = 90;
    }

    /// <summary>
    /// Writes weapon slot 17, the first of slots 17 to 21, which share a short funcRange (9 to 17)
    /// and visualRate steps of 8 rather than 10. funcDamage matches visualDamage × 0.7 (1000 → 700,
    /// 1450 → 1015, 1900 → 1330).
    /// </summary>
    void        InitWeapon_18()
    {
		db.weapons[17].levels[0].funcDamage = 700;			
		db.weapons[17].levels[1].funcDamage = 1015;			
		db.weapons[17].levels[2].funcDamage = 1330;
        // funcRange 9, 11, 13 steps by 2, while visualRange starts at 18, twice funcRange, and
        // steps by 8.
        db.weapons[17].levels[0].funcRange = 9;
        db.weapons[17].levels[1].funcRange = 11;
        db.weapons[17].levels[2].funcRange = 13;
        db.weapons[17].levels[0].funcRate = 0.7f;
        db.weapons[17].levels[1].funcRate = 0.7f;
        db.weapons[17].levels[2].funcRate = 0.7f;
        db.weapons[17].levels[0].funcSpreadMaximum = 4;
        db.weapons[17].levels[1].funcSpreadMaximum = 4;
        db.weapons[17].levels[2].funcSpreadMaximum = 4;
        db.weapons[17].levels[0].funcSpreadMinimum = 1;
        db.weapons[17].levels[1].funcSpreadMinimum = 1;
        db.weapons[17].levels[2].funcSpreadMinimum = 1;
        db.weapons[17].levels[0].purchaseGold = 300;
        db.weapons[17].levels[1].purchaseGold = 450;
        db.weapons[17].levels[2].purchaseGold = 600;
        db.weapons[17].levels[0].purchaseMoney = 20000;
        db.weapons[17].levels[1].purchaseMoney = 30000;
        db.weapons[17].levels[2].purchaseMoney = 40000;
        db.weapons[17].levels[0].purchaseTimeHours = 5;
        db.weapons[17].levels[1].purchaseTimeHours = 7;
        db.weapons[17].levels[2].purchaseTimeHours = 10;
        db.weapons[17].levels[0].purchaseTimeMinutes = 10;
        db.weapons[17].levels[1].purchaseTimeMinutes = 20;
        db.weapons[17].levels[2].purchaseTimeMinutes = 40;
        db.weapons[17].levels[0].visualDamage = 1000;
		db.weapons[17].levels[1].visualDamage = 1450;
		db.weapons[17].levels[2].visualDamage = 1900;
		db.weapons[17].levels[0].visualRange = 18;
		db.weapons[17].levels[1].visualRange = 26;
		db.weapons[17].levels[2].visualRange = 34;
		db.weapons[17].levels[0].visualRate = 25;
		db.weapons[17].levels[1].visualRate = 33;
		db.weapons[17].levels[2].visualRate = 41;
    }

    /// <summary>
    /// Writes weapon slot 18. funcDamage matches visualDamage × 0.7 (1500 → 1050, 1850 → 1295, 2200
    /// → 1540). Gold doubles from level 0 to level 1 (450 to 900) while money rises by only 5000.
    /// </summary>
    void        InitWeapon_19()
    {
		db.weapons[18].levels[0].funcDamage = 1050;			
		db.weapons[18].levels[1].funcDamage = 1295;			
		db.weapons[18].levels[2].funcDamage = 1540;
        db.weapons[18].levels[0].funcRange = 10;
        db.weapons[18].levels[1].funcRange = 12;
        db.weapons[18].levels[2].funcRange = 14;
        db.weapons[18].levels[0].funcRate = 0.7f;
        db.weapons[18].levels[1].funcRate = 0.7f;
        db.weapons[18].levels[2].funcRate = 0.7f;
        db.weapons[18].levels[0].funcSpreadMaximum = 4;
        db.weapons[18].levels[1].funcSpreadMaximum = 4;
        db.weapons[18].levels[2].funcSpreadMaximum = 4;
        db.weapons[18].levels[0].funcSpreadMinimum = 1;
        db.weapons[18].levels[1].funcSpreadMinimum = 1;
        db.weapons[18].levels[2].funcSpreadMinimum = 1;
        db.weapons[18].levels[0].purchaseGold = 450;
        db.weapons[18].levels[1].purchaseGold = 900;
        db.weapons[18].levels[2].purchaseGold = 1200;
        db.weapons[18].levels[0].purchaseMoney = 25000;
        db.weapons[18].levels[1].purchaseMoney = 30000;
        db.weapons[18].levels[2].purchaseMoney = 40000;
        // Hours almost double between level 0 and level 1, from 8 to 15, then rise by 5 to 20.
        db.weapons[18].levels[0].purchaseTimeHours = 8;
        db.weapons[18].levels[1].purchaseTimeHours = 15;
        db.weapons[18].levels[2].purchaseTimeHours = 20;
        db.weapons[18].levels[0].purchaseTimeMinutes = 10;
        db.weapons[18].levels[1].purchaseTimeMinutes = 20;
        db.weapons[18].levels[2].purchaseTimeMinutes = 40;
        db.weapons[18].levels[0].visualDamage = 1500;
		db.weapons[18].levels[1].visualDamage = 1850;
		db.weapons[18].levels[2].visualDamage = 2200;
		db.weapons[18].levels[0].visualRange = 25;
		db.weapons[18].levels[1].visualRange = 33;
		db.weapons[18].levels[2].visualRange = 41;
		db.weapons[18].levels[0].visualRate = 28;
		db.weapons[18].levels[1].visualRate = 36;
		db.weapons[18].levels[2].visualRate = 44;
    }

    /// <summary>
    /// Writes weapon slot 19. funcDamage matches visualDamage × 0.7 (1800 → 1260, 2250 → 1575, 2700
    /// → 1890), an even step of 315. Hours run 10, 17, 23.
    /// </summary>
    void        InitWeapon_20()
    {
		db.weapons[19].levels[0].funcDamage = 1260;			
		db.weapons[19].levels[1].funcDamage = 1575;			
		db.weapons[19].levels[2].funcDamage = 1890;
        db.weapons[19].levels[0].funcRange = 11;
        db.weapons[19].levels[1].funcRange = 13;
        db.weapons[19].levels[2].funcRange = 15;
        db.weapons[19].levels[0].funcRate = 0.7f;
        db.weapons[19].levels[1].funcRate = 0.7f;
        db.weapons[19].levels[2].funcRate = 0.7f;
        db.weapons[19].levels[0].funcSpreadMaximum = 4;
        db.weapons[19].levels[1].funcSpreadMaximum = 4;
        db.weapons[19].levels[2].funcSpreadMaximum = 4;
        db.weapons[19].levels[0].funcSpreadMinimum = 1;
        db.weapons[19].levels[1].funcSpreadMinimum = 1;
        db.weapons[19].levels[2].funcSpreadMinimum = 1;
        db.weapons[19].levels[0].purchaseGold = 600;
        db.weapons[19].levels[1].purchaseGold = 1050;
        db.weapons[19].levels[2].purchaseGold = 1350;
        // Money rises 35000, 50000, 60000 (+15000, then +10000).
        db.weapons[19].levels[0].purchaseMoney = 35000;
        db.weapons[19].levels[1].purchaseMoney = 50000;
        db.weapons[19].levels[2].purchaseMoney = 60000;
        db.weapons[19].levels[0].purchaseTimeHours = 10;
        db.weapons[19].levels[1].purchaseTimeHours = 17;
        db.weapons[19].levels[2].purchaseTimeHours = 23;
        db.weapons[19].levels[0].purchaseTimeMinutes = 10;
        db.weapons[19].levels[1].purchaseTimeMinutes = 20;
        db.weapons[19].levels[2].purchaseTimeMinutes = 40;
        db.weapons[19].levels[0].visualDamage = 1800;
		db.weapons[19].levels[1].visualDamage = 2250;
		db.weapons[19].levels[2].visualDamage = 2700;
		db.weapons[19].levels[0].visualRange = 32;
		db.weapons[19].levels[1].visualRange = 40;
		db.weapons[19].levels[2].visualRange = 48;
		db.weapons[19].levels[0].visualRate = 31;
		db.weapons[19].levels[1].visualRate = 39;
		db.weapons[19].levels[2].visualRate = 47;
    }

    /// <summary>
    /// Writes weapon slot 20, with funcRate 0.5 instead of the 0.7 of the other slots in this
    /// group. funcDamage matches visualDamage × 0.5 (2200 → 1100, 2650 → 1325, 3100 → 1550). Level
    /// 2 takes 25 hours 40 minutes.
    /// </summary>
    void        InitWeapon_21()
    {
		db.weapons[20].levels[0].funcDamage = 1100;			
		db.weapons[20].levels[1].funcDamage = 1325;			
		db.weapons[20].levels[2].funcDamage = 1550;
        db.weapons[20].levels[0].funcRange = 12;
        db.weapons[20].levels[1].funcRange = 14;
        db.weapons[20].levels[2].funcRange = 16;
        db.weapons[20].levels[0].funcRate = 0.5f;
        db.weapons[20].levels[1].funcRate = 0.5f;
        db.weapons[20].levels[2].funcRate = 0.5f;
        db.weapons[20].levels[0].funcSpreadMaximum = 4;
        db.weapons[20].levels[1].funcSpreadMaximum = 4;
        db.weapons[20].levels[2].funcSpreadMaximum = 4;
        db.weapons[20].levels[0].funcSpreadMinimum = 1;
        db.weapons[20].levels[1].funcSpreadMinimum = 1;
        db.weapons[20].levels[2].funcSpreadMinimum = 1;
        db.weapons[20].levels[0].purchaseGold = 750;
        db.weapons[20].levels[1].purchaseGold = 1200;
        db.weapons[20].levels[2].purchaseGold = 1500;
        db.weapons[20].levels[0].purchaseMoney = 45000;
        db.weapons[20].levels[1].purchaseMoney = 55000;
        db.weapons[20].levels[2].purchaseMoney = 65000;
        db.weapons[20].levels[0].purchaseTimeHours = 12;
        db.weapons[20].levels[1].purchaseTimeHours = 20;
        db.weapons[20].levels[2].purchaseTimeHours = 25;
        db.weapons[20].levels[0].purchaseTimeMinutes = 10;
        db.weapons[20].levels[1].purchaseTimeMinutes = 20;
        db.weapons[20].levels[2].purchaseTimeMinutes = 40;
        db.weapons[20].levels[0].visualDamage = 2200;
		db.weapons[20].levels[1].visualDamage = 2650;
		db.weapons[20].levels[2].visualDamage = 3100;
		db.weapons[20].levels[0].visualRange = 38;
		db.weapons[20].levels[1].visualRange = 46;
		db.weapons[20].levels[2].visualRange = 54;
		db.weapons[20].levels[0].visualRate = 34;
		db.weapons[20].levels[1].visualRate = 42;
		db.weapons[20].levels[2].visualRate = 50;
    }

    /// <summary>
    /// Writes weapon slot 21, the last slot any method here writes. funcDamage matches visualDamage
    /// × 0.7 (2500 → 1750, 3100 → 2170, 3700 → 2590) and reaches the highest funcDamage in the
    /// class. Gold steps evenly by 450 (900, 1350, 1800) while hours run 15, 22, 30.
    /// </summary>
    void        InitWeapon_22()
    {
		db.weapons[21].levels[0].funcDamage = 1750;			
		db.weapons[21].levels[1].funcDamage = 2170;			
		db.weapons[21].levels[2].funcDamage = 2590;
        db.weapons[21].levels[0].funcRange = 13;
        db.weapons[21].levels[1].funcRange = 15;
        db.weapons[21].levels[2].funcRange = 17;
        db.weapons[21].levels[0].funcRate = 0.7f;
        db.weapons[21].levels[1].funcRate = 0.7f;
        db.weapons[21].levels[2].funcRate = 0.7f;
        db.weapons[21].levels[0].funcSpreadMaximum = 4;
        db.weapons[21].levels[1].funcSpreadMaximum = 4;
        db.weapons[21].levels[2].funcSpreadMaximum = 4;
        db.weapons[21].levels[0].funcSpreadMinimum = 1;
        db.weapons[21].levels[1].funcSpreadMinimum = 1;
        db.weapons[21].levels[2].funcSpreadMinimum = 1;
        db.weapons[21].levels[0].purchaseGold = 900;
        db.weapons[21].levels[1].purchaseGold = 1350;
        db.weapons[21].levels[2].purchaseGold = 1800;
        db.weapons[21].levels[0].purchaseMoney = 60000;
        db.weapons[21].levels[1].purchaseMoney = 75000;
        db.weapons[21].levels[2].purchaseMoney = 90000;
        db.weapons[21].levels[0].purchaseTimeHours = 15;
        db.weapons[21].levels[1].purchaseTimeHours = 22;
        db.weapons[21].levels[2].purchaseTimeHours = 30;
        db.weapons[21].levels[0].purchaseTimeMinutes = 10;
        db.weapons[21].levels[1].purchaseTimeMinutes = 20;
        db.weapons[21].levels[2].purchaseTimeMinutes = 40;
        db.weapons[21].levels[0].visualDamage = 2500;
		db.weapons[21].levels[1].visualDamage = 3100;
		db.weapons[21].levels[2].visualDamage = 3700;
		db.weapons[21].levels[0].visualRange = 42;
		db.weapons[21].levels[1].visualRange = 50;
		db.weapons[21].levels[2].visualRange = 58;
		db.weapons[21].levels[0].visualRate = 37;
		db.weapons[21].levels[1].visualRate = 45;
		// visualRate steps by 7 at the last level (45 to 52), where the rest of this group steps
		// by 8.
		db.weapons[21].levels[2].visualRate = 52;
    }
}
