/*
 * Holds the game's current selection as plain fields: the chosen level category, the chosen item
 * within each category, and a color count for pieces, each read and written through a matching
 * getter and setter. The component registers itself as the static instance in Awake, and other
 * code reaches it through that field. It also counts games to decide when to show a rating prompt,
 * limited to once a day through a timestamp kept in PlayerPrefs. Finally, it alternates calls so
 * that an interstitial ad shows on every second request.
 */
using UnityEngine;
using System;


public class GameData : MonoBehaviour
{
    /// <summary>
    /// Level categories. Each item enum below also ends in none, which the fields use as the value
    /// for nothing chosen.
    /// </summary>
    public enum AllLevel
    {
        animal,
        number,
        shape,
        fruit,
        transport,
        food,
        vegetable,
        none
    }
    public enum AnimalType
    {
        ant,
        bear,
        cat,
        dog,
        eagle,
        fish,
        gorilla,
        hippo,
        iguana,
        jaguar,
        koala,
        lion,
        mouse,
        narwhal,
        ostrich,
        penguin,
        quokka,
        rooster,
        shark,
        turtle,
        urchin,
        vulture,
        wolf,
        xrayfish,
        yak,
        zebra,
        none
    }
    public enum NumberType
    {
        one,
        two,
        three,
        four,
        five,
        six,
        seven,
        eight,
        nine,
        ten,
        eleven,
        twelve,
        thirteen,
        fourteen,
        fifteen,
        sixteen,
        seventeen,
        eighteen,
        nineteen,
        twenty,
        none
    }
    public enum ShapeType
    {
        circle,
        triangle,
        square,
        star,
        oval,
        heart,
        rectangle,
        pentagon,
        diamond,
        arrow,
        hexagon,
        trapezoid,
        none
    }
    public enum FruitType
    {
        apple,
        banana,
        blueberry,
        cherry,
        coconut,
        grape,
        kiwi,
        mango,
        melon,
        orange,
        peach,
        pear,
        pineapple,
        pitaya,
        plum,
        strawberry,
        none
    }
    public enum TransportType
    {
        ambulance,
        boat,
        bus,
        car,
        crane,
        helicopter,
        motorcycle,
        plane,
        ship,
        train,
        truck,
        van,
        none
    }
    public enum FoodType
    {
        cake,
        cheese,
        chips,
        cookie,
        donut,
        egg,
        hamburger,
        icecream,
        milk,
        pizza,
        sandwich,
        sausage,
        none
    }
    public enum VegetableType
    {
        beans,
        broccoli,
        carrot,
        corn,
        cucumber,
        mushroom,
        peas,
        pepper,
        potato,
        pumpkin,
        tomato,
        turnip,
        none
    }

    private AllLevel clevel = AllLevel.none;
    private ShapeType cShape = ShapeType.none;
    private AnimalType cAnimal = AnimalType.none;
    private NumberType cNumber = NumberType.none;
    private FruitType cfruit = FruitType.none;
    private TransportType cTransport = TransportType.none;
    private FoodType cfood = FoodType.none;
    private VegetableType cvegetable = VegetableType.none;
    /// <summary>
    /// Number of colors used for pieces; it starts at 1 until SetColorNum changes it.
    /// </summary>
    private int cColorNum = 1;
    /// <summary>
    /// Set in Awake. It is null until this component has awakened, and is replaced if another
    /// GameData awakes later.
    /// </summary>
    public static GameData instance;
    /// <summary>
    /// Count of SetGameTime calls since the last rating prompt; isShowEvalute needs it to be above
    /// 4.
    /// </summary>
    private int GameTime;
    /// <summary>
    /// Toggles between 0 and 1 so that every second GetisShowAd call shows an ad.
    /// </summary>
    private int adTime;

    /// <summary>
    /// 设置等级种类
    /// </summary>
    /// <param name="level"></param>
    public void SetLevelType(AllLevel level)
    {
        clevel = level;
    }
    /// <summary>
    /// 获取等级种类
    /// </summary>
    /// <returns></returns>
    public AllLevel GetlevelType()
    {
        return clevel;
    }
    /// <summary>
    /// 设置当前形状类型
    /// </summary>
    /// <param name="type"></param>
    public void SetShapeType(ShapeType type)
    {
        cShape = type;
    }
    /// <summary>
    /// 获取当前形状种类
    /// </summary>
    public ShapeType GetShapeType()
    {
        return cShape;
    }
    /// <summary>
    /// 设置当前动物种类
    /// </summary>
    /// <param name="type"></param>
    public void SetAnimalType(AnimalType type)
    {
        cAnimal = type;
    }
    /// <summary>
    /// 获取当前动物种类
    /// </summary>
    public AnimalType GetAnimalType()
    {
        return cAnimal;
    }
    /// <summary>
    /// 设置数字种类
    /// </summary>
    /// <param name="type"></param>
    public void SetNumberType(NumberType type)
    {
        cNumber = type;
    }
    /// <summary>
    /// 获取数字种类
    /// </summary>
    /// <returns></returns>
    public NumberType GetNumberType()
    {
        return cNumber;
    }
    /// <summary>
    /// 设置水果种类
    /// </summary>
    /// <param name="type"></param>
    public void SetFruitType(FruitType type)
    {
        cfruit = type;
    }
    /// <summary>
    /// 获取当前水果类型
    /// </summary>
    /// <returns></returns>
    public FruitType GetFruitType()
    {
        return cfruit;
    }
    /// <summary>
    /// 设置当前交通工具类型
    /// </summary>
    /// <param name="type"></param>
    public void SetTransportType(TransportType type)
    {
        cTransport = type;
    }
    /// <summary>
    /// 获取当前交通工具类型
    /// </summary>
    /// <returns></returns>
    public TransportType GetTransportType()
    {
        return cTransport;
    }
    /// <summary>
    /// 设置当前食物类型
    /// </summary>
    /// <param name="type"></param>
    public void SetFoodType(FoodType type)
    {
        cfood = type;
    }
    /// <summary>
    /// 获取当前食物类型
    /// </summary>
    /// <returns></returns>
    public FoodType GetFoodType()
    {
        return cfood;
    }
    /// <summary>
    /// 设置当前蔬菜类型
    /// </summary>
    /// <param name="type"></param>
    public void SetVegetableType(VegetableType type)
    {
        cvegetable = type;
    }
    /// <summary>
    /// 获取当前蔬菜类型
    /// </summary>
    /// <returns></returns>
    public VegetableType GetVegetableType()
    {
        return cvegetable;
    }
    private void Awake()
    {
        instance = this;
    }
/// <summary>
/// 获取拼块的颜色数量
/// </summary>
/// <returns></returns>
    public int GetColorNum()
    {
        return cColorNum;
    }
    /// <summary>
    /// 设置拼块颜色数量
    /// </summary>
    /// <param name="num"></param>
    public void SetColorNum(int num)
    {
        cColorNum = num;
    }

    public void isShowEvalute()
    {
        // All three conditions must hold: the showMarket switch is on, at least a full day has
        // passed since the stored EvaluteTime, and SetGameTime has been called at least five
        // times. A missing key reads as an empty string, which CalculateTime treats as due.
        if (IapManager.instance.SwitchState("showMarket") && CalculateTime(PlayerPrefs.GetString("EvaluteTime")) && GameTime > 4)
        {
            // Resetting the counter and saving the current time restarts both conditions, so the
            // next prompt needs another five games and another day.
            GameTime = 0;
            UIManager.instance.ShowEvalute(GameObject.Find("Canvas").transform);
            PlayerPrefs.SetString("EvaluteTime", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
        }
       
    }

    public void SetEvaluteEnd()
    {
        PlayerPrefs.SetInt("isEvalute",1);
    }

    public void SetGameTime()
    {
        GameTime++;
    }


    private bool CalculateTime(string time)
    {
        if (time == string.Empty)
            return true;
        // Convert.ToDateTime parses with the current culture, reading the yyyy/MM/dd HH:mm:ss text
        // written in isShowEvalute. Days counts whole days, so 23 hours elapsed gives 0 and the
        // method returns false.
        TimeSpan elapsed = DateTime.Now - Convert.ToDateTime(time);
        if (elapsed.Days < 1)
        {
            return false;
        }
        else
            return true;
    }

    public void GetisShowAd()
    {
        // The first call raises adTime to 1 and shows nothing; the next resets it to 0 and shows
        // the main interstitial, so ads appear on calls 2, 4, 6 and so on.
        if (adTime < 1)
        {
            adTime++;
            return;
        }
        else
        {
            adTime = 0;
            ADManager.instance.showInterstital("main");
        }
    }
}
