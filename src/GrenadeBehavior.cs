/*
 * A grenade explodes either when it touches something whose root is tagged Zombie or 4 s after
 * Start, whichever comes first; the exploded flag turns the second trigger into a no-op. Exploding
 * spawns a pooled particle, hides both child meshes, plays the audio and calls GrenadeDeath for
 * chest colliders within 7 units. The object is destroyed 3 s later.
 */
using UnityEngine;

public class GrenadeBehavior : MonoBehaviour
{
    private AudioSource audioSource;
    private MeshRenderer[] meshRenderers;
    private bool exploded = false;


    void OnCollisionEnter (Collision other)
    {
        if(other.transform.root.CompareTag("Zombie"))
        {
            Explode();
        }
    }


    void Awake ()
    {
        exploded = false;
    }


    private void Start ()
    {
        audioSource = GetComponent<AudioSource>();

        meshRenderers = new MeshRenderer[2];

        meshRenderers[0] = transform.GetChild(0).GetComponent<MeshRenderer>();
        meshRenderers[1] = transform.GetChild(1).GetComponent<MeshRenderer>();

        Invoke("Explode", 4.0f);
    }


    private void Explode ()
    {
        if(exploded)
        {
            return;
        }

        exploded = true;

        StaticManager.instance.particlePoolManager.GetExplosionParticle(transform.position);

        meshRenderers[0].enabled = false;
        meshRenderers[1].enabled = false;

        audioSource.Play();

        // Trigger colliders are ignored, and the chest tag filter calls GrenadeDeath once per
        // chest collider rather than once per body collider.
        Collider[] targets = Physics.OverlapSphere(transform.position, 7f, vp_Layer.Mask.ZombieBodyMask, QueryTriggerInteraction.Ignore);
        foreach(Collider c in targets)
        {
            if(c.CompareTag("chest"))
            {
                c.transform.root.GetComponent<ZombieHealth>().GrenadeDeath(transform.position);
            }
        }

        Destroy(gameObject, 3.0f);
    }
}
