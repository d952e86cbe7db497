/*
 * For subclasses, moves an object along an arc around the earth's centre, from AngleOfRight to
 * AngleOfLeft, as CurrentPercent rises by MovingSpeed per second. It destroys the object at 100
 * percent. Until SetRadius is called, Radius is 0 and positions fall on the centre itself.
 */
using UnityEngine;

public class MovingDiameter : MonoBehaviour { 
	public float MovingSpeed;

    private float CurrentPercent;

    public float AngleOfLeft = 120;
    public float AngleOfRight = 15;
    private float Radius;
    //=============================================================================================
    protected void SetRadius(float TmpHeightRate) {
        // The radius is a share of the screen height plus the earth centre's distance from y =
        // -0.5 * height; for example, rate 0.5, height 1000 and centre y -700 give 500 + 200 =
        // 700.
        Radius = Screen.height * TmpHeightRate + Mathf.Abs(Mng_Earth.Tf_CenterOfEarth.position.y - Screen.height * -0.5f);
    }

    protected void Move() {
        CurrentPercent += UnityEngine.Time.deltaTime * MovingSpeed;

        if (CurrentPercent < 1) {
            transform.position = GetSpawnPosAtTopWithPercent(CurrentPercent);
        }
        else {
            Destroy(gameObject);
        }
    }

    public Vector3 GetSpawnPosAtTopWithPercent(float Percent) {
        // With the defaults, 0.5 gives 67.5 degrees.
        float TmpDegree = (AngleOfLeft - AngleOfRight) * Percent + AngleOfRight;
        
        Vector3 TmpPos = Vector3.zero;
        TmpPos.x = Mathf.Cos(TmpDegree / 180 * Mathf.PI);
        TmpPos.y = Mathf.Sin(TmpDegree / 180 * Mathf.PI);
        TmpPos *= Radius;

        TmpPos += Mng_Earth.Tf_CenterOfEarth.position;
        TmpPos.z = 0;

        return TmpPos;
    }
} 
