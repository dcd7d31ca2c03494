/*
 * Pools bullet objects. Awake publishes the instance, and Start instantiates pooledAmount inactive
 * copies of bulletObj under Buttle. GetPooledObject scans round-robin from currentIndex for an
 * inactive entry. If none is free, it grows the pool unless lockPoolSize is set, in which case it
 * returns null. A returned pooled entry is inactive, and a newly grown one is not deactivated
 * here.
 */
using System.Collections.Generic;
using UnityEngine;

public class YieldButtle : MonoBehaviour
{
    public static YieldButtle instance;
    public GameObject bulletObj;                //要缓存的对象
    public int pooledAmount = 5;               //缓存数量5个
    public bool lockPoolSize;                   //是否锁定池大小，池满了之后，后续对象的实例化就取消，要么重复使用之前的对象
    public GameObject Buttle;
    private List<GameObject> pooledObjects;     //缓存对象池
    private int currentIndex;                   //现在的索引

    void Awake()                                //初始化类
    {
        instance = this;
    }
    void Start()
    {
        pooledObjects = new List<GameObject>();
        for (int i = 0; i < pooledAmount; ++i)
        {
            GameObject temp = Instantiate(bulletObj);
            temp.SetActive(false);
            temp.transform.SetParent(Buttle.transform,false);
            pooledObjects.Add(temp);
        }
    }
    /// <summary>
    ///获取对象的方法
    /// </summary>
    public GameObject GetPooledObject()
    {
        // The pool is created in Start, so this method needs Start to have run first.
        for (int i = 0; i < pooledObjects.Count; ++i)
        {
            int num = i + currentIndex;    //当前索引加1
            num = num % pooledObjects.Count;    //取余，获取被取余数，获取 下一个索引
            if (!pooledObjects[num].activeInHierarchy)  //获取 下一个缓存对象，看是否可用
            {
                // Trace: with 5 objects and currentIndex 3, the scan checks 3, 4, 0, 1, 2. If 4 is
                // free it is returned and currentIndex becomes 0.
                currentIndex = (num + 1) % pooledObjects.Count;//当前是否用，置为，当前索引加1
                return pooledObjects[num];                      //返回对象
            }
        }
        if (!lockPoolSize)//判断池点大小是否锁住
        {
            //没锁住，则实例化一个对象放入列表中，并返回该对象
            GameObject temp = Instantiate(bulletObj);
            temp.transform.SetParent(Buttle.transform,false);
            pooledObjects.Add(temp);
            return temp;
        }
        return null;
    }
}
