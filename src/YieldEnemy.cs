/*
 * Acts as an object pool. On Awake, each design entry gets a child group named after it, holding
 * size inactive copies of its prefab, and that list is stored in pools under the same name. Getobj
 * returns the first object in a named pool that is inactive in the hierarchy. When none is
 * inactive, it creates a new object in that group unless lock_ is set. It returns null for capped
 * or unknown names. Getobj does not activate what it returns, so the same object is handed out
 * again until something activates it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class YieldEnemy : MonoBehaviour
{
    private GameObject temp;
    public static YieldEnemy instance;
    [Serializable]
    public class Son //类属性
    {
        public string name;
        public GameObject precast; //预制对象
        public int size; //初始大小
        public bool lock_;//保持敌机数量
        //使对象列表可序列化，非常重要
    }
    /// <summary>
    /// Each entry name serves as both the group object's name and its key in pools.
    /// </summary>
    public List<Son> design = new List<Son>();
    ///构成type的枚举是没有的，因为需要环境变化，列表定制
    public Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();
    ////用String是容易描述问题，不易出现错误
    ////对象池内存管理
    void Awake()
    {//设计模式，为自己新建对象做准备自己构造自己对象
        instance = this;
        CreatePools();
    }
    public void CreatePools()
    {
        for (int i = 0; i < design.Count; ++i)
        {//条件i<设计的数量
            temp = new GameObject(design[i].name);
            temp.transform.SetParent(transform, false);
            List<GameObject> sons = new List<GameObject>();
            ////根据额计算机实力容器列表，把他加在容器下面，把函数容器移进sons里
            for (int j = 0; j < design[i].size; ++j)
            {
                // A null prefab still registers the pool, but with an empty list.
                GameObject g = design[i].precast != null ?
                Instantiate(design[i].precast) : null;
                //产生组合对象
                if (g != null)
                {//条件g不为空才是有对象
                    g.transform.SetParent(temp.transform, false);
                    //判断g对象依附于temp对象
                    g.SetActive(false);
                    sons.Add(g);
                    //预制体g加在sons容器内
                }
            }
            // A repeated design name makes Dictionary.Add throw, which stops the remaining pools
            // from being built.
            pools.Add(temp.name, sons);
            //在pools容器下设定temp容器和sons地址
        }
    }
    public GameObject Getobj(string poolName)
    {//通过求取类别求得对象
        for (int i = 0; i < design.Count; ++i)
        {
            // The first entry with a matching name wins; a null poolName throws here.
            if (poolName.Equals(design[i].name))
            {//条件poolName类型设计的属性名称列表相等
                for (int j = 0; j < pools[design[i].name].Count; ++j)
                {//条件j小于些容器内名称列表的数量
                    // activeInHierarchy is also false when the group itself is inactive, so
                    // deactivating a group makes all of its objects count as free.
                    if (!pools[design[i].name][j].activeInHierarchy)
                    {
                        //特点列表内部分属性默认为非活动
                        return pools[design[i].name][j];
                    }
                }
                // A newly grown object keeps the prefab's active state instead of being
                // deactivated like the preloaded ones.
                if (!design[i].lock_)
                {
                    // Parents to the group that CreatePools made, so an empty group grows too; a null
                    // prefab throws here.
                    GameObject g = Instantiate(design[i].precast);
                    //添加后父父类依附到对象池起始对象对象上
                    g.transform.SetParent(transform.Find(design[i].name), false);
                    pools[design[i].name].Add(g);
                    return g;
                }
                // A locked pool with every object in use returns null.
                return null;
            }
        }
        // A name with no design entry returns null.
        return null;
    }
}
