/*
 * A pooled money (type 0) or ammo (type 1) drop built from four child rigidbodies. When the pool
 * spawns it, OnFastInstantiate puts it back at a fixed height, makes it pickable again and
 * registers it with the interface manager. It then scatters the children with random impulses. On
 * first contact with a PlayerHit collider it plays a sound, raises its event (ammo also goes to
 * the game manager) and hands itself to FastDestroy on a pool fixed for its type. OnFastDestroy
 * undoes the registration and freezes the children so a reused instance starts level.
 */
using UnityEngine;

public class Pickup : MonoBehaviour, IFastPoolItem
{
    public delegate void AmmoPickupDelegate(int amount, int index);
    public event AmmoPickupDelegate OnAmmoPickup;
    public delegate void MoneyPickupDelegate();
    public event MoneyPickupDelegate OnMoneyPickup;

    [SerializeField]
    private int type;               //0-money, 1-ammo
    private bool pickedUp;
    private bool arrayInited;
    private int weaponIndex;
    /// <summary>
    /// Filled from children 0 to 3, so the prefab needs at least four children, each with a
    /// Rigidbody, or the force and reset loops will fail.
    /// </summary>
    private Rigidbody[] subobjects = new Rigidbody[4];      //0-1000, 1-500, 2-250, 3-100

	//Init is here for a reason. Awake of these droppings is called before game manager gets it's awake, making a chain of nulls.
    private void Awake()
    {
        InitSubobjects();
    }

    private void InitSubobjects()       //Moved to awake due to null ref bug
    {
        switch (type)
        {
            case 0:     //Money
                subobjects[0] = transform.GetChild(0).GetComponent<Rigidbody>();
                subobjects[1] = transform.GetChild(1).GetComponent<Rigidbody>();
                subobjects[2] = transform.GetChild(2).GetComponent<Rigidbody>();
                subobjects[3] = transform.GetChild(3).GetComponent<Rigidbody>();
                break;

            case 1:     //Ammo
                subobjects[0] = transform.GetChild(0).GetComponent<Rigidbody>();
                subobjects[1] = transform.GetChild(1).GetComponent<Rigidbody>();
                subobjects[2] = transform.GetChild(2).GetComponent<Rigidbody>();
                subobjects[3] = transform.GetChild(3).GetComponent<Rigidbody>();
                break;
        }
        // ResetSubobjectPosition checks this flag so it never touches the array before Awake has
        // filled it.
        arrayInited = true;
    }

    private void AddMoneyForce()
    {
        for (int i = 0; i < subobjects.Length; i++)
        {
            subobjects[i].isKinematic = false;
            // Money spreads sideways up to ±0.75, against ±0.2 for ammo. Both lift by 2 to 5. The
            // int Random.Range excludes its max, so torque axes here take -3 to 2.
            Vector3 addForce = new Vector3(Random.Range(-0.75f, 0.75f), Random.Range(2f, 5f), Random.Range(-0.75f, 0.75f));
            Vector3 addRot = new Vector3(Random.Range(-3, 3), 0, Random.Range(-3, 3));
            subobjects[i].AddForce(addForce, ForceMode.Impulse);
            subobjects[i].AddTorque(addRot, ForceMode.Impulse);
        }
    }

    private void AddAmmoForce()
    {
        for (int i = 0; i < subobjects.Length; i++)
        {
            subobjects[i].isKinematic = false;
            Vector3 addForce = new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(2f, 5f), Random.Range(-0.2f, 0.2f));
            // With the int overload, Random.Range(-1, 1) gives only -1 or 0, so ammo spins only
            // one way on each axis.
            Vector3 addRot = new Vector3(Random.Range(-1, 1), 0, Random.Range(-1, 1));
            subobjects[i].AddForce(addForce, ForceMode.Impulse);
            subobjects[i].AddTorque(addRot, ForceMode.Impulse);
        }
    }

    private void Money()
    {
        StaticManager.instance.soundManager.PlayMoneyPickup();
        if (OnMoneyPickup != null)
            OnMoneyPickup();
    }

    private void Ammo()
    {
        StaticManager.instance.soundManager.PlayAmmoPickup();
        // The int overload excludes 2, so this is 0 or 1, matching the two cases below.
        weaponIndex = Random.Range(0, 2);       //add ammo to both weapons randomly
        int ammoAmount = 0;

        switch (weaponIndex)
        {
            case 0:
                // Integer division: a capacity of 30 gives Random.Range(7, 15), so 7 to 14 rounds.
                ammoAmount = Random.Range(H.PrimaryWeaponMagCapacity / 4, H.PrimaryWeaponMagCapacity / 2);
                break;

            case 1:
                ammoAmount = Random.Range(H.SecondaryWeaponMagCapacity / 4, H.SecondaryWeaponMagCapacity / 2);
                break;
        }

        // Listeners hear the amount before the game manager adds it.
        if (OnAmmoPickup != null)
            OnAmmoPickup(ammoAmount, weaponIndex);
        StaticManager.instance.gameManager.AddAmmoFromPickup(weaponIndex, ammoAmount);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("PlayerHit"))
        {
            // Stops a second trigger entry in the same life from paying out twice before the pool
            // takes the object.
            if (pickedUp)
                return;
            pickedUp = true;
            switch (type)
            {
                case 0:
                    Money();
                    H.statsGameplay.moneyFound++;
                    // Money and ammo go back to different pools, so each type's prefab must come
                    // from the pool with the matching id.
                    FastPoolManager.GetPool(9615).FastDestroy(this);
                    break;

                case 1:
                    Ammo();
                    FastPoolManager.GetPool(1605).FastDestroy(this);
                    break;
            }
        }
    }

    private void ResetSubobjectPosition()
    {
        if (!arrayInited)
            return;

        for (int i = 0; i < subobjects.Length; i++)
        {
            // The child is made kinematic before it moves, so physics stops pulling on it. Only y
            // is reset, so any sideways drift carries into the next use.
            subobjects[i].isKinematic = true;
            Vector3 tempPos = subobjects[i].transform.localPosition;        //this is here to stop the ifnitaity going down - reset subobject position
            tempPos.y = 2.5f;
            subobjects[i].transform.localPosition = tempPos;
        }
    }

    private void ResetForInstantiate()
    {
        pickedUp = false;
        Vector3 tempPos = transform.position;
        // Height is set in world space, keeping the spawn point's x and z.
        tempPos.y = 0.3f;
        transform.position = tempPos;
        ResetSubobjectPosition();

        // Both events are registered whatever the type, but an instance only raises the one that
        // matches its type.
        StaticManager.instance.interfaceManager.RegisterAmmoPickup(this);
        StaticManager.instance.interfaceManager.RegisterMoneyPickup(this);
    }

    public void OnFastInstantiate()
    {
        // The reset runs first, so pickedUp is cleared and the children sit kinematic at height
        // 2.5. Each force method then makes a child non-kinematic before pushing it. Any type
        // other than 0 gets the ammo force.
        ResetForInstantiate();
        if (type == 0)
            AddMoneyForce();
        else
            AddAmmoForce();
    }

    public void OnFastDestroy()
    {
        // Mirrors the two registrations in ResetForInstantiate, so a pooled instance leaves no
        // handlers behind while inactive.
        StaticManager.instance.interfaceManager.UnRegisterAmmoPickup(this);
        StaticManager.instance.interfaceManager.UnRegisterMoneyPickup(this);
        ResetSubobjectPosition();
    }
}
