/*
 * Collectible coin. The first trigger contact adds one to the shared coin count, takes one from
 * coins left and plays a pop-up tween, after which the coin object is deactivated. The tween
 * drifts the coin up, and also to the right when the player is heading up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Bicycle_Coin : MonoBehaviour
{
    public Bicycle_DataUI dataManager;

    public bool hasGot = false;

    public Bicycle_PlayerCtrl playerCtrl;
    private void OnTriggerEnter2D(Collider2D collision)
    {

        // hasGot makes every later contact a no-op, so a coin counts only once even if more
        // triggers fire before it disappears.
        if (hasGot == false)
        {
            hasGot = true;
            StartCoroutine(GetEffect());

            dataManager.currentCoins += 1;
            dataManager.coinsLeft -= 1;

            gameObject.GetComponent<Animator>().SetTrigger("flash");
        }
    }

    IEnumerator  GetEffect()
    {
        // The raised sorting order draws the coin above the scene while its effect plays.
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 30;

        Sequence mySequence = DOTween.Sequence();

        if (playerCtrl.currentDirection == Bicycle.PlayerCurrentDirection.up)
        {
            mySequence.Append(transform.DOScale(new Vector3(2, 2, 2), 0.3f)).
                Append(transform.DOScale(new Vector3(0, 0, 0), 0.2f)).
                Insert(0, transform.DOLocalMoveX(transform.localPosition.x + 0.3f, mySequence.Duration(true))).
                Insert(0, transform.DOLocalMoveY(transform.localPosition.y + 0.3f, mySequence.Duration(true)));
        }
        else
        {
            mySequence.Append(transform.DOScale(new Vector3(2, 2, 2), 0.3f)).
                Append(transform.DOScale(new Vector3(0, 0, 0), 0.2f)).
                Insert(0, transform.DOLocalMoveY(transform.localPosition.y + 0.3f, mySequence.Duration(true)));
            
        }


        // The wait matches the 0.3 plus 0.2 seconds of scaling, so the object is hidden just after
        // it shrinks to zero.
        yield return new WaitForSeconds(0.5f);

        gameObject.SetActive(false);
    }
}
