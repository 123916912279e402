using UnityEngine;

/// <summary>
/// Relays UI input to the car one axis at a time, the other axis passed as 0.
/// </summary>
public class carControl : MonoBehaviour {

    public CarController car;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

    }

    public void carMoveH(float h) {
        CarMove(h, 0);
    }

    public void carMoveV(float v) {
        CarMove(0, v);
    }

    private void CarMove(float h, float v) {
        // Does nothing until a car is assigned.
        if (!car) return;

        car.Move(h, v);
    }


}
