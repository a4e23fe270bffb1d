/*
 * Moves an object toward a target while its Animator plays the "fly" state, and loads an effect
 * from the "anima/zt" asset bundle onto it. Start records the starting distance and requests the
 * bundle; LoadFinish, the loader's callback, attaches the effect and plays its sound.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Test : MonoBehaviour, ABLoadHandler
{
    public Transform tranTarget;

    public Transform tranMove;

    private float distance;

    public GameObject obj_prefabs;

    private AssetBundle ab;


    void Start()
    {
        distance = Vector2.Distance(tranMove.position, tranTarget.position);

        ABUtils.LoadAB("anima/zt", this);
    }

    void Update()
    {
        Animator anim = tranMove.GetComponentInChildren<Animator>();

        if (anim != null)
        {

            AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
            if (info.IsName("fly"))
            {
                // Speed is the starting distance spread over 2.5 seconds: from 500 units away it
                // moves 200 units per second and arrives in about 2.5 s.
                tranMove.position = Vector2.MoveTowards(tranMove.position, tranTarget.position, (distance / 2.5f) * Time.deltaTime);
            }
            float curDis= Vector3.Distance(tranTarget.localPosition, tranMove.localPosition);
            // normalizedTime counts loops of the current state, so 5.0 means five full plays.
            if (info.normalizedTime >= 5.0f)
            {
                Destroy(anim.gameObject);

                anim.SetInteger("state", 1);

            }
            else if(curDis <= 5)
            {
                anim.SetInteger("state", 1);
            }
            

        }
    }

    public void LoadFinish(AssetBundle ab, String name)
    {
        GameObject eff_prefabs = ab.LoadAsset<GameObject>(name);

        if (eff_prefabs!= null)
        {
            GameObject eff = Instantiate<GameObject>(eff_prefabs);
            // Parenting the effect under the moving object with scale 100,100,1 makes it follow
            // that object.
            eff.transform.parent = tranMove;
            eff.transform.localPosition = new Vector3(0,0,0);
            eff.transform.localScale = new Vector3(100, 100, 1);

            AudioSource source = eff.GetComponent<AudioSource>();

            if (source != null)
            {
                NGUITools.PlaySound(source.clip);
            }

        }
        
    }
}
