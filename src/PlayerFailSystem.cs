/*
 * Counts collisions with traffic and accident objects, and counts collected coins. When the hit
 * count reaches hitLimit, it shows the fail screen and then an ad. After each counted hit, further
 * hits are ignored until 1.5 seconds have passed.
 */
using UnityEngine;

public class PlayerFailSystem : MonoBehaviour
{
    public static int hitLimit;
    /// <summary>
    /// Static, so counts carry across player instances until they are reset.
    /// </summary>
    public static int hitCount = 0;
    public static int coinCount;

    private float hitRate = 1.5f;
    private bool canCall = true;
    private float timer;
    /// <summary>
    /// Defaults to false, so hits in the first 1.5 seconds after the object appears are not
    /// counted.
    /// </summary>
    private bool canHit;

    private AdvertisementInGame ad;
    private InGameMenu menu;
    private PlayerCameras camScript;

    private void Awake()
    {
        ad = FindObjectOfType(typeof(AdvertisementInGame)) as AdvertisementInGame;
        menu = FindObjectOfType(typeof(InGameMenu)) as InGameMenu;
        camScript = FindObjectOfType(typeof(PlayerCameras)) as PlayerCameras;
       
    }

    void OnCollisionEnter(Collision collision)
    {
        if (canHit)
        {
            if (collision.transform.CompareTag("Accident") || collision.transform.CompareTag("Traffic AI"))
            {
                CallCameraCrashEffect();
                canHit = false;
                hitCount++;
                CheckHitStatus();
            }
        }
    }

    private void CallCameraCrashEffect()
    {
        camScript.CrashEffect();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Coin"))
        {
            coinCount++;
            // Coins are moved far off instead of being destroyed or disabled, so they stay in the
            // scene.
            other.transform.position = new Vector3(5000, 5000, 5000);
        }
    }

    private void ResetCanCall()
    {
        canCall = true;
    }

    void Update()
    {
        if (!canHit)
        {
            timer += Time.deltaTime;
            if (timer > hitRate)
            {
                canHit = true;
            }
        }
        else
        {
            timer = 0;
        }
    }

    private void CheckHitStatus()
    {
        if (canCall)
        {
            canCall = false;

            // For example, with hitLimit 3 the third counted hit resets the count, calls Fail 0.4
            // s later, and ShowFailAd follows 0.25 s after that.
            if (hitCount >= hitLimit)
            {
                hitCount = 0;
                Invoke("Fail", 0.4f);
            }
            Invoke("ResetCanCall", 0.3f);
        }
    }

    private void Fail()
    {
        menu.FailedImage();
        Invoke("ShowFailAd", 0.25f);
    }

    private void ShowFailAd()
    {
        ad.AfterLoseAdvertise();
    }
}
