using UnityEngine;
// 基类：在基类里写一些虚方法
// 继承：父类有的方法，子类可以用
// 子类：怪物到面衣饰了
     // 怪物：1.基本类型（int float） 2.重新实现一下父类的方法 3.加新的方法
public class EnemyBase : MonoBehaviour //继承
{
    public SpriteRenderer showImage; // 显示图片的
    public string monsterName;  // 怪物的名称
    public int maxHp;           // 血量
    public int currentHp;       // 当前血量
    public int attack;          // 攻击力
    public int addGold;         // 死亡给的金币

    /// <summary>
    /// Awake caches the SpriteRenderer before any Start runs.
    /// </summary>
    protected void Awake()
    {
        showImage = GetComponent<SpriteRenderer>();
    }
    // Start is called before the first frame update
    protected void Start()
    {
    }

    // 虚函数 
    public virtual void Dead() // 虚方法
    {
        //死亡处理函数

    }




}
