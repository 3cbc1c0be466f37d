/*
 * Plays the same chest opening as the win chest, but rolls, grants and hands over nothing. Every
 * enable, whatever the chapter mode, waits one second, fires the animator trigger, shows the
 * effect and plays the sound. Nothing follows the final 2.5-second wait.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

namespace WinPanel
{
    public class DoubleGiftBox : MonoBehaviour
    {
        public Transform BoxTF;
        public Transform BoxAwardEffect;
        public Transform getCoinTF;
        public Transform getDiamondTF;
        public Transform getFeatherTF;
        public Transform getPetFoodTF;


        public AudioClip boxAwardAudioClip;
        public Text getCoinText;
        public Text getDiamondText;
        public Text getFeatherText;
        public Text getPetFoodText;

        int winGetCoin;
        int winGetDiamond;
        int winGetPetFood;
        int winGetFeather;
        Animator boxAni;

        void Awake()
        {
            boxAni = BoxTF.GetComponent<Animator>();
        }

        void OnEnable()
        {
            showVectoryAward();
        }

        void showVectoryAward()
        {
            StartCoroutine(showLastAward());
        }

        IEnumerator showLastAward()
        {
            // The reward texts and icons are not set here, so they keep whatever state they
            // already have.
            yield return new WaitForSeconds(1);
            boxAni.SetTrigger("1");
            BoxAwardEffect.gameObject.SetActive(true);
            Data.self.SetPlayEffectAC(boxAwardAudioClip);
            yield return new WaitForSeconds(2.5f);
        }

        void OnDisable()
        {
            gameObject.SetActive(false);
            // Hiding the effect on disable lets the next enable show it afresh.
            BoxAwardEffect.gameObject.SetActive(false);
        }
    }
}
