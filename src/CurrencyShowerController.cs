/*
 * Shows one currency's count in a Text and animates it toward new values. On enable it subscribes
 * to the currency's change events and registers its transform as a landing target for flying
 * icons. It also registers its DataTr when a bag is set. On disable it removes all of these. Each
 * change sets a target, and LateUpdate steps the displayed number toward it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CurrencyShowerController : MonoBehaviour
{
    /// <summary>
    /// A landing target for flying icons: the bag's icon when a BagManager is set, otherwise tr.
    /// useTr marks it as in use until EndMission.
    /// </summary>
    [Serializable]
    public class DataTr
    {
        [Header("Bag")]
        public BagManager bagManager;
        public Transform tr;

        public bool useTr;

        public DataTr AddList()
        {

            this.useTr = false;
            return this;
        }
        /// <summary>
        /// Returns the bag icon transform when a bag is set, otherwise tr, then marks the entry
        /// used and asks the bag to show itself.
        /// </summary>
        public Transform Call()
        {
            Transform tr = this.tr;
            this.bagManager.ReturnTrIconBag();
            if (this.bagManager != null)
            {

                tr = this.bagManager.ReturnTrIconBag();
            }
            Use();
            return tr;
        }
        public void Use()
        {
            if (this.bagManager != null)
            {
                this.bagManager.ShowForAddCurrency();
            }
            this.useTr = true;
        }

        /// <summary>
        /// GetTrClosedCurrency hooks this to CurrencyManager.a_EventEndTarget, so it runs when the
        /// animation arrives.
        /// </summary>
        public void EndMission()
        {
            if (this.bagManager != null)
            {
                this.bagManager.ReciveShowerTarget();
            }
            this.useTr = false;
        }
    }
    private bool set = false;
    private float nowCount;
    private float targetCount;
    public float speed;
    public CurrencyManager.CurrencyName currency;
    public CurrencyManager currencyManager;
    public Text shower_Txt;
    public bool withOutSpeed;
    public DataTr dataTr;


    private void OnEnable()
    {
        if (CurrencyManager.Instance == null)
        {
            return;
        }
        CurrencyManager.CurrencyName curr = currency;
        CurrencyManager.Instance.data.Currencyies[(int)curr.type].changeValueEvents += UpdateValue;
        CurrencyManager.Instance.data.Currencyies[(int)curr.type].trShowers.Add(this.transform);
        if (this.dataTr.bagManager != null)
        {
            CurrencyManager.Instance.data.Currencyies[(int)curr.type].dataTrCurrencies.Add(this.dataTr);
        }
        // Starts the display at the current count, so it does not animate up from zero.
        Init(CurrencyManager.Instance.GetCurrency(currency).nowCount);
    }

    private void OnDisable()
    {
        if (CurrencyManager.Instance == null)
        {
            return;
        }
        CurrencyManager.CurrencyName curr = currency;
        CurrencyManager.Instance.data.Currencyies[(int)curr.type].changeValueEvents -= UpdateValue;
        CurrencyManager.Instance.data.Currencyies[(int)curr.type].trShowers.Remove(this.transform);
        if (this.dataTr.bagManager != null)
        {
            CurrencyManager.Instance.data.Currencyies[(int)curr.type].dataTrCurrencies.Remove(this.dataTr);
        }
    }

    public void Init(int _value)
    {
        this.nowCount = this.targetCount = _value;
        if (this.shower_Txt != null)
        {
            this.shower_Txt.text = nowCount.ToString();
        }
    }
    /// <summary>
    /// Speed is fixed once per change as half the gap times this frame's unscaled delta. For
    /// example, going from 100 to 400 at 0.016 s gives 2.4 per frame.
    /// </summary>
    private void UpdateValue(int _value)
    {
        this.set = true;
        this.targetCount = _value;
        this.speed = (this.targetCount - this.nowCount) * Time.unscaledDeltaTime / 2;
    }
    private void LateUpdate()
    {
        if (set)
        {
            if (withOutSpeed)
            {
                set = false;
                this.nowCount = this.targetCount;
            }
            // A gap under 5 snaps at once, and a step larger than the remaining gap also snaps, so
            // the last step lands exactly on the target.
            if (Mathf.Abs(this.targetCount - this.nowCount) < 5f)
            {
                this.set = false;
                this.nowCount = this.targetCount;
            }
            if (Mathf.Abs(this.targetCount - this.nowCount) < Mathf.Abs(this.speed))
            {
                this.set = false;
                this.nowCount = this.targetCount;
            }
            else
            {
                this.nowCount += this.speed;
            }
            if (this.shower_Txt != null)
            {
                // Shown as a whole number while animating.
                shower_Txt.text = ((int)this.nowCount).ToString();
            }
        }
    }
}
