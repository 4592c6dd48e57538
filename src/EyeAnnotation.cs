/*
 * Moves a UI image to positions received through the PlayerMain "SetPos" message. The image is
 * white while it tweens for 0.5 s and red once it arrives, and then "MoveDone" is sent back.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using RFUniverse;
using UnityEngine;
using UnityEngine.UI;
using UniDebug = UnityEngine.Debug;

public class EyeAnnotation : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image target;
    void Start()
    {
        SingletonMono<PlayerMain>.Instance.AddListenerObject("SetPos", SetPos);
    }

    async void SetPos(object[] obj)
    {
        List<float> pos = RFUniverseUtility.ConvertType<List<float>>(obj[0]);
        // Only the first two list entries are read, and z is left at zero.
        Vector3 localPosition = new Vector3(pos[0], pos[1]);
        UniDebug.Log(localPosition);
        target.color = UnityEngine.Color.white;
        await target.transform.DOLocalMove(localPosition, 0.5f).AsyncWaitForCompletion();
        target.color = UnityEngine.Color.red;
        SingletonMono<PlayerMain>.Instance.SendObject("MoveDone");
    }
}
