/*
 * Shows one currency amount and moves it toward a new target. Increases roll up linearly over one
 * second with a particle effect, decreases jump at once, and a payment sound plays whenever the
 * value changes. ChangeCurrencyValue records the target and, if the object is active, starts a
 * coroutine that first waits the given delay; a target set while inactive is applied with no delay
 * in OnEnable. After its wait, a coroutine gives up if a newer target has replaced its own, so
 * only the latest value is drawn.
 */
using System.Collections;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

    public class TopBarCurrencyItemView : MonoBehaviour
    {
        [SerializeField]
        public AwardView _currency;

        [SerializeField] private ParticleSystem _goldEffect;
        [SerializeField] private ParticleSystem _dollarEffect;
        [SerializeField] private ParticleSystem _blackCoinEffect;

        /// <summary>
        /// _hasSetTargetValue is true only while a target waits to be applied.
        /// </summary>
        private int _targetValue;
        private bool _hasSetTargetValue;

        private AwardType _currencyType = AwardType.IllegalCoin;
        /// <summary>
        /// Sets both the displayed award type and the type that picks the particle effect; it
        /// starts as IllegalCoin, which shows the black coin effect.
        /// </summary>
        public AwardType currencyType
        {
            set
            {
                _currency.awardType = value;
                _currencyType = value;
            }
        }

        public int currencyValue
        {
            get
            {
                return _currency.awardValue;
            }
            set
            {
                _currency.awardValue = value;
            }
        }

        /// <summary>
        /// Unity stops coroutines when the object is deactivated, so a target that had not yet been
        /// applied is replayed here without delay.
        /// </summary>
        void OnEnable()
        {
            if (_hasSetTargetValue)
            {
                StartCoroutine(RoutineChangeCurrencyValue(_targetValue, 0f));
                _hasSetTargetValue = false;
            }
        }

        /// <summary>
        /// Example: calls with 300 and then 500 inside the delay leave _targetValue at 500, so the
        /// routine for 300 exits after its wait and only 500 is shown.
        /// </summary>
        public void ChangeCurrencyValue(int target, float delay = 0f)
        {
            _targetValue = target;
            _hasSetTargetValue = true;

            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(RoutineChangeCurrencyValue(target, delay));
            }
        }

        IEnumerator RoutineChangeCurrencyValue(int targetValue, float delay = 0f)
        {
            yield return new WaitForSeconds(delay);
            if (targetValue != _targetValue)
            {
                yield break;
            }
            _hasSetTargetValue = false;
            // Starts from the number currently in the text, which must parse as a plain integer or
            // int.Parse throws.
            int currentValue = int.Parse(_currency.textValue.text);
            // When the object is not active in the hierarchy, the value is written at once without
            // a roll.
            if (!gameObject.activeInHierarchy)
            {
                iTween.StopByName(gameObject, "RollCurrencyValue");
                if (currentValue != targetValue)
                {
                    AudioController.PlayPay();
                }
				currencyValue = targetValue;
				StopAllEffects();
                yield break;
            }
            AniCurrencyValue(currentValue, targetValue);
            yield break;
        }

        /// <summary>
        /// Example: 100 to 250 rolls up over one second, while 250 to 100 jumps straight to 100.
        /// Any running roll is stopped first so two never write the text together.
        /// </summary>
        public void AniCurrencyValue(int currentValue, int targetValue)
        {
            if (currentValue >= targetValue)
            {
                iTween.StopByName(gameObject, "RollCurrencyValue");
                if (currentValue != targetValue)
                {
                    AudioController.PlayPay();
                }
                currencyValue = targetValue;
                StopAllEffects();
            }
            else
            {
                iTween.StopByName(gameObject, "RollCurrencyValue");
                if (currentValue != targetValue)
                {
                    AudioController.PlayPay();
                }
                ShowEffect(_currencyType);
                // iTween calls OnRollCurrencyValue and OnRollCurrencyValueComplete on this object
                // by name, so renaming those methods stops the updates without any compile error.
                iTween.ValueTo(gameObject,
                    iTween.Hash("name", "RollCurrencyValue", 
                        "from", currentValue, 
                        "to", targetValue, 
                        "time", 1, "easetype", iTween.EaseType.linear, 
                        "onupdate", "OnRollCurrencyValue", "onupdatetarget", gameObject,
                        "oncomplete", "OnRollCurrencyValueComplete", "oncompletetarget",gameObject));
            }
        }

        void OnRollCurrencyValue(int n)
        {
            currencyValue = n;
        }

        /// <summary>
        /// Writes _targetValue, not the roll's end value, so a target changed during the roll is
        /// what ends up shown.
        /// </summary>
        void OnRollCurrencyValueComplete()
        {
            StopAllEffects();
            currencyValue = _targetValue;
        }

        public void ShowEffect(AwardType awardType)
        {
            switch (awardType)
            {
                case AwardType.Gold:
                    _goldEffect.gameObject.SetActive(true);
                    _goldEffect.Play();
                    break;
                case AwardType.Dollor:
                    _dollarEffect.gameObject.SetActive(true);
                    _dollarEffect.Play();
                    break;
                case AwardType.IllegalCoin:
                    _blackCoinEffect.gameObject.SetActive(true);
                    _blackCoinEffect.Play();
                    break;
                default:
                    _blackCoinEffect.gameObject.SetActive(true);
                    _blackCoinEffect.Play();
                    break;
            }
        }

        /// <summary>
        /// Besides hiding all three effects, this sets delay on TopBarController.topBarNew back to
        /// 0, and it runs at the end of every value change, rolled or immediate.
        /// </summary>
        public void StopAllEffects()
        {
            _goldEffect.Stop();
            _goldEffect.gameObject.SetActive(false);
            _dollarEffect.Stop();
            _dollarEffect.gameObject.SetActive(false);
            _blackCoinEffect.Stop();
            _blackCoinEffect.gameObject.SetActive(false);
            TopBarController.topBarNew.delay = 0f;
        }
    }
