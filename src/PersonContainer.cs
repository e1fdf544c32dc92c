using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using static Person;

public class PersonContainer : HospitalItemContainer
{
    //Container that holds all the information required to restore a patient in the CreateFromContainer method

    [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
    public string Name;

    [JsonProperty("gender", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public PersonGender Gender;

    [JsonProperty("info")]
    public int[] Info;

    [JsonProperty("happiness")]
    public int Happiness;

    [JsonProperty("grid_x", NullValueHandling = NullValueHandling.Ignore)]
    public int? GridX; //Grid pos X

    [JsonProperty("grid_y", NullValueHandling = NullValueHandling.Ignore)]
    public int? GridY; //Grid pos Y

    [JsonProperty("current_prop_id", NullValueHandling = NullValueHandling.Ignore)]
    public long? CurrentPropId;

    [JsonProperty("current_room_id", NullValueHandling = NullValueHandling.Ignore)]
    public long? CurrentRoomId;

    [JsonProperty("coords", NullValueHandling = NullValueHandling.Ignore)]
    public int[] Coords;

    //Names

    public static readonly List<string> MaleNamePool = new List<string>()
    { //Contains all male names
        "阿尔", "阿莱斯特", "艾伯特", "阿方斯", "艾伦", "安布罗斯", "艾弗里", "本", "比尔", "布莱恩", "布莱斯", "拜伦", "波拉特",
        "查尔斯", "丹", "达利斯", "丹尼尔", "尤金", "乔治", "荷瑞修", "伊万赫", "杰克", "拉里", "迈克尔", "迈克", "马可",
        "诺亚", "奥利弗", "彼得", "罗伯特", "劳尔", "瑞安", "肖恩", "塔尔迈", "泰", "维克托", "文斯", "维吉尔",
        "扎卡里", "亚当", "安德里亚斯", "安吉洛", "加百利", "伊森", "路易斯", "哈维尔", "胡安", "朱利安", "曼纽尔",
        "马泰奥", "马克西姆", "尼古拉斯", "坂崎良", "塞缪尔"
    };

    public static readonly List<string> FemaleNamePool = new List<string>()
    { //Contains all female names
        "丫头", "安琪拉", "艾达", "爱丽丝", "凯瑟琳", "考特尼", "夏洛特", "黛布拉", "艾玛", "慧丽", "艾莉", "艾米莉", "菲欧",
        "富美子", "海伦", "英格", "伊丽贝拉", "凯伦", "茉莉", "莉莉", "麦迪逊", "玛丽", "玛丽娜", "摩根", "纳丁", "内奥米",
        "佩特", "沙龙", "斯佳丽", "苏菲", "斯蒂芬妮", "凡妮莎", "伊芳", "阿米莉", "席琳", "克里斯蒂", "达利亚", "埃琳娜",
        "汉娜", "茱莉", "凯德", "莱亚", "莉娜", "劳拉", "玛雅", "纳迪亚", "尼娜", "萨拉"
    };

    public static readonly List<string> SurnamePool = new List<string>()
    { //Contains all surnames
        "安德森", "博尔内", "布朗", "科布", "康奈尔", "库克", "库柏", "科克斯", "达灵顿", "迪金森", "爱默生", "埃文斯",
        "基尔", "格洛弗", "哈里斯", "埃尔南德斯", "亨特", "艾佛森", "杰克逊", "肯特", "诺尔斯", "麦考尔", "麦克劳克林",
        "摩尔", "奥尼尔", "皮尔斯", "哈利波特", "罗杰斯", "罗斯", "卢比奥", "斯科菲尔德", "索伦森", "赛克斯", "坦南特",
        "特鲁希略", "特鲁姆普", "特纳", "安德伍德", "稳索", "威斯", "文德斯", "惠塔克", "伍德沃德", "泽曼", "齐格勒",
        "鲍尔", "伯纳德", "迪布瓦", "杜邦蒂", "杜兰", "伊万诺", "雅可布", "詹森", "雅各布森'", "科尔霍纳", "科瓦尔斯",
        "莱恩", "拉森", "劳伦", "迈耶", "尼尔森", "诺瓦克", "彼得罗", "波波夫斯", "桑托斯", "希尔瓦", "维尔坦", "韦伯"
    };

    public PersonContainer() { }

    public PersonContainer(Person person)
    { //Constructor that takes in a Person and assigns all the values in the container to the ones in the person, saving them
        if (person == null)
        {
            return;
        }
        ItemId = person.PersonId;
        Info = new int[3] { person.Info[0], person.Info[1], person.Info[2] };
        Happiness = (int)person.Happiness;

        if (person.CurrentCell != null)
        { //Just incase this is called when the person still hasn't set their CurrentCell
            Coords = new int[2] { person.CurrentCell.GridX, person.CurrentCell.GridY };
        }
        else
        {
            Coords = null;
        }

        if (person.CurrentTargetRoom != null)
        {
            CurrentRoomId = person.CurrentTargetRoom.ItemId;
        }
        else
        {
            CurrentRoomId = null;
        }

        if (person.CurrentTargetProp != null)
        {
            CurrentPropId = person.CurrentTargetProp.ItemId;

            if (person.CurrentCell == person.CurrentTargetProp.CenterCell && person.CurrentTargetProp.CurrentInteractionCell != null)
            {
                //Save the pos of the prop interaction cell instead so that the person goes to the correct cell inside the prop when loaded in
                GridX = person.CurrentTargetProp.CurrentInteractionCell.GridX;
                GridY = person.CurrentTargetProp.CurrentInteractionCell.GridY;
                Coords = new int[2] { GridX ?? default, GridY ?? default };
            }
        }
        else
        {
            CurrentPropId = null;
        }
    }

    public virtual void InitPerson(Person person)
    { //Called by container to initialize a person from a container
        if (person == null) //Called to make sure that all the data we want to set is here
        {
            return;
        }
        person.PersonId = ItemId;
        person.CurrentCell = Hospital.Instance.HospitalEntrance; //Start off at the hospital entrance

        person.Name = Name;
        person.Gender = Gender;
        person.Info = new int[3] { Info[0], Info[1], Info[2] };
        person.Happiness = Happiness;

        person.MovementSpeed = HossimSettings.PersonMovementSpeed;

        person.CurrentPersonState = PersonState.Idle;

        if (GridX != null && GridX != -1 && GridY != null && GridY != -1)
        {
            GridCell gridCell = GridManager.Instance.GetGridCell(GridX ?? default, GridY ?? default);
            if (gridCell != null)
            {
                person.CurrentCell = gridCell;
            }
        }

        if (CurrentPropId != null && CurrentPropId != -1)
        { //-1 is no current prop
            Prop prop = PropManager.GetPropById(CurrentPropId ?? default);
            if (prop != null)
            {
                person.CurrentTargetProp = prop;
            }
            else
            {
                Debug.LogError(person.GetName() + " couldn't find prop with ID " + CurrentPropId);
            }
        }

        if (CurrentRoomId != null && CurrentRoomId != -1)
        { //-1 is no room
            Room room = RoomManager.GetRoomById(CurrentRoomId ?? default, false);
            if (room != null)
            {
                person.CurrentTargetRoom = room;
            }
            else
            {
                Debug.LogError("Couldn't find room with ID " + CurrentRoomId);
            }
        }

        //Now that we've restored the person to how they should be, set the name on the person's model
        //Even if no prop or room was to be set
        person.ModelController.SetName(person.GetName());
    }

    public static int[] GenerateRandomInfo(PersonGender gender)
    { //Generates a random info array for person names and genders
        int[] info = new int[3];

        if (gender == PersonGender.Male)
        {
            info[0] = Random.Range(0, MaleNamePool.Count);
        }
        else
        {
            info[0] = Random.Range(0, FemaleNamePool.Count);
        }

        info[1] = Random.Range(0, SurnamePool.Count);
        //Lastly, set the gender to 'gender'
        info[2] = (int)gender;

        return info;
    }

    public static string FormName(int[] indexes)
    { //Used to generate a name from an info array, takes in the indexes
        string firstName = string.Empty;

        if (indexes[2] == 1)
        { //Male, use male name pool
            int index = indexes[0];
            if (index >= MaleNamePool.Count)
            {
                index = 0;
            }

            firstName = MaleNamePool[index];
        }
        else
        {
            int index = indexes[0];
            if (index >= FemaleNamePool.Count)
            {
                index = 0;
            }

            firstName = FemaleNamePool[index];
        }

        int secondIndex = indexes[1];
        if (secondIndex >= SurnamePool.Count)
        { //Not sure why sometimes names that aren't in the pool are given, just default them to 1st index if that happens
            secondIndex = 0;
        }

        string surname = SurnamePool[secondIndex];

        return firstName + " " + surname;
    }

    public override void UpdateLoadedContainer()
    {
        base.UpdateLoadedContainer();

        //When loading, generate a random name, only if there are no prefix and postfix indexes saved
        if (Info == null)
        {
            Info = GenerateRandomInfo(Gender);
        }
        else
        { //Set the gender to whatever the info index says
            Gender = (PersonGender)Info[2];
        }

        Name = FormName(Info);

        if (Coords == null)
        { //If coords not saved in container, build them from the grid pos
            Coords = new int[2] { GridX ?? default, GridY ?? default };
        }
        else
        {
            GridX = Coords[0];
            GridY = Coords[1];
        }
    }

    public override void PrepareContainerForSave()
    {
        base.PrepareContainerForSave();

        //If loaded in from save they don't have proper values on names for some reason, so clear them out so they reset to random ones
        Name = null;
        Gender = PersonGender.NONE;
        GridX = null;
        GridY = null;
    }

    public virtual Sprite GetPortrait()
    {
        return null;
    }
}
