using UnityEngine;

public class Missile : MonoBehaviour
{
    // energy dropped
    public int _e;
    // speed flying to the energy text
    public float _speed = 10f;

    // Update is called once per frame
    void Update()
    {
        Vector3 target = Game.instance.TextE.transform.position;
        transform.position = Vector3.MoveTowards(transform.position, target, _speed * Time.deltaTime);
        if ((target - transform.position).sqrMagnitude == 0f)
        {
            Game._E.Add(_e);
            Game.instance.UpdateTextE();
            gameObject.SetActive(false);
        }
    }
}
