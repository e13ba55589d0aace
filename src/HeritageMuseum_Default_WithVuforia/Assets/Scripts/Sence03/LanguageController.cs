/*
 * Fills four labels with the Chinese and English title and description of the exhibit whose
 * tracker is current. Each frame, Update reads infoNum from the TrackableEventHandler_WithOFFCard
 * on Configuration.Current.TrackerObject or on its ancestors, and LanguageCNEN picks the texts for
 * numbers 1 to 10. Any other number leaves the labels as they were.
 */
using UnityEngine;
using BrileVel.ArtInfoEntity;
public class LanguageController : MonoBehaviour
{

    /// <summary>
    /// Receives the Chinese title string of the chosen exhibit.
    /// </summary>
    public UILabel LanguageCNBT;
    /// <summary>
    /// Receives the Chinese text with dimensions, find site and description, with lines split by
    /// newline characters.
    /// </summary>
    public UILabel LanguageCNWB;
    /// <summary>
    /// Receives the English title string of the chosen exhibit.
    /// </summary>
    public UILabel LanguageENBT;
    /// <summary>
    /// Receives the English text, usually shorter than the Chinese one, with the measurements
    /// first.
    /// </summary>
    public UILabel LanguageENWB;
    /// <summary>
    /// Last infoNum read; it keeps its old value while no tracker object is set.
    /// </summary>
    int currentItem;

    void Update()
    {
        // While no tracker object is set, nothing is read or written, and the labels keep the last
        // exhibit's text.
        if (BrileVel.Configuration.Current.TrackerObject != null)
        {
            // GetComponentInParent checks the object itself and then its ancestors. If none has
            // the handler it returns null, and reading infoNum throws a NullReferenceException, so
            // the tracker must sit under such a handler.
            currentItem = BrileVel.Configuration.Current.TrackerObject.GetComponentInParent<Vuforia.TrackableEventHandler_WithOFFCard>().infoNum;
           
            // The labels are rewritten every frame, even when infoNum has not changed.
            LanguageCNEN();
        
            
        }
    }

    /// <summary>
    /// Every case assigns all four labels, so switching exhibits leaves no text from the previous
    /// one.
    /// </summary>
    void LanguageCNEN()
    {
        
            switch (currentItem)
            {
                // Number 1 is the Northern Qi yellow-glazed flat pot; the English text gives size,
                // find site and shape but leaves out the details of the relief decoration.
                case 1:
                    LanguageCNBT.text = "北齐·黄釉人物狮子纹扁壶";
                    LanguageCNWB.text = "高:27.50厘米\n口径:5.70厘米\n1956年山西省太原市玉门沟出土\n\n椭圆形口，短束颈，梨形腹，腹部扁平，高圈足。正背面模印相同纹饰，呈浅浮雕状。腹壁正中站立一胡人，左手持物似骨朵，身前两侧蹲坐两只狮子，狮子扭首向前。壶壁两侧模印象首，长鼻垂于底部。联珠纹边框。口部、足壁部分模印联珠纹莲瓣。该器明显受外来文化影响，是北朝时期中西文化交流的见证。";
                    LanguageENBT.text = "Yellow Glazed Flat Pot with Lions and Trainer Pattern";
                    LanguageENWB.text ="Height: 27.5cm,Caliber: 5.7cm."+
                                       "\nIt was unearthed in Yumengou, Taiyuan city, Shanxi Province in 1956. The pear-shaped pot has an oval mouth, a short beam neck, flat belly and ring foot. "+
                                       "The both sides of the pot are designed similarly.\n";
                    break;
                // Number 2 is the seated Buddha group; both texts describe the base, halo and
                // incense burner.
                case 2:
                    LanguageCNBT.text = "北齐·释迦七尊像";
                    LanguageCNWB.text = "高:46厘米\n1954年太原市花塔村出土\n\n释迦佛坐于仰莲座，全身贴金，施赭红彩。舟形背光周边浮雕宝塔、飞天，底座雕莲花化生手托博山炉供养。背面有彩绘佛像。";
                    LanguageENBT.text = "Sakyamuni and His Disciples";
                    LanguageENWB.text = "Height: 46 cm."+
                                        "\nIt was unearthed in Huata Village, Taiyuan City in 1954. Sakya Buddha sits on a lotus-petals base, which is gilded from head to foot and painted reddish brown. "+
                                        "The boat-shaped halo is carved with flying fairies and a tower on the top. Under the base, there is a mountain-like incense burner raised by a god transformed from lotus. There are six disciples standing on both sides of the Buddha.";
                    break;
                // Number 3 is the dancing figurine; the English text ends after the clothing and
                // has no counterpart to the Chinese description of the face.
                case 3:
                    LanguageCNBT.text = "北齐·胡人舞俑";
                    LanguageCNWB.text = "高:25厘米\n1972年寿阳县贾家庄村厍狄回洛墓出土\n\n形象为一胡人老叟，头戴赭红色船形胡帽，赭红色左衽敞袖紧身长衫，白裤，船头形鞋。高鼻深目，络腮长须，满脸皱纹，笑容可掬，似在尽情歌舞，洋溢着豪放豁达的精神。";
                    LanguageENBT.text = "Figurine of an Old Dancing  Man from Northern China";
                    LanguageENWB.text = "Height: 25cm." +
                                       "\nIt was unearthed from the Tomb of Shedihuiluo in Jiajiazhuang Village, Shouyang County in 1972. "+
                                       "It is a pottery figurine of an old man from the northern barbarian tribes from 6th century, wearing a ship-shaped cap, a long fitted and open-sleeved gown, white pants and bow-shaped shoes.";
                    break;
                // Number 4 is the gilded Han wine vessel; the inscription quoted in the Chinese
                // text has no English counterpart.
                case 4:
                    LanguageCNBT.text = "汉·胡傅温酒尊";
                    LanguageCNWB.text = "高:24.5厘米\n口径:23.4厘米\n1962年右玉县大川村出土\n\n共2件，尺寸、形制、纹饰相同，通体鎏金。盖中央有提环，周有三凤形钮，熊形三足。腹部饰上下两层浮雕动物纹，有虎、羊、骆驼、牛、猴和龙、凤等神异动物十余种。器口与盖下子口沿阴刻铭文：“中陵胡傅铜温酒樽，重廿四斤，河平三年（公元前26年）造”。中陵为西汉雁门郡所辖县，县治在今山西省右玉县威远镇南。";
                    LanguageENBT.text = "Hufu’s Wine Vessel";
                    LanguageENWB.text = "Length: 24.5cm,Caliber: 23.4 cm.\nIt was unearthed in Dachuan Village, Youyu County in 1962."+
                                         " It is one of a pair. The vessel was gild and has a ring and three phoenix on the top of the lid as handles， three little bears as feet.";
                    break;
                case 5:
                    // Number 5 is the dragon-shaped wine vessel; the Chinese text lists height,
                    // length and width on separate lines, the English text on one line.
                    LanguageCNBT.text = "商·龙形觥";
                    LanguageCNWB.text = "高:19厘米\n长:43厘米\n宽:13.40厘米\n1959年石楼县桃花者村出土\n\n酒器，通体呈龙形，前端为龙首，露齿昂翘，瞠目张角，龇牙咧嘴为流。盖面饰龙纹与前端龙首衔接，衬涡旋纹。腹两侧以涡纹和云纹为衬托，主纹饰鼍纹和夔龙纹，头向与龙首相反，颇富动感。特别是鼍纹在青铜器中极为少见，鼍即鳄鱼。一边一对贯耳用于悬挂；圈足饰相对的夔龙纹，更增稳定之感。龙形觥是商代晚期“方国”青铜文化的代表作品。";
                    LanguageENBT.text = "Dragon-shaped Gong";
                    LanguageENWB.text = "Height 19cm,Length 43cm,Width 13.4cm."+
                                        "\nIt was unearthed in Taohuazhe Village, Shilou County in 1959. It is a wine vessel and shaped like a dragon in the whole. The dragon head raised up with sharp teeth, staring eyes and erect horns.";
                    break;
                case 6:
                    // Number 6 is the bird-shaped vessel; its English text ends with a newline, as
                    // in cases 1, 8 and 10.
                    LanguageCNBT.text = "西周·晋侯鸟尊";
                    LanguageCNWB.text = "高:39厘米\n长:30.5厘米\n宽:17.5厘米\n2000年曲沃县北赵村晋侯墓地114号墓出土\n\n盛酒器，整体造型为伫立回首的凤鸟形，凤尾下弯成一象首，与双腿形成三点支撑。器盖和腹底铸有铭文，“晋侯作向太室宝尊彝”，说明该器为晋侯宗庙祭祀的礼器。";
                    LanguageENBT.text = "Bird-shaped Zun";
                    LanguageENWB.text = "Height: 39cm,Length: 30.5cm,Width: 17.5cm."+
                                        "\nIt was unearthed from tomb 114 of Marquise Jin’s cemetery in Beizhao Village, Quwo County in 2000. It is a wine container. "+
                                        "The whole shape is a phoenix that stands stably and turns its head back. Its’  tail recurve like an elephant’s trunk, thus forming three support points with its legs. \n";
                    break;
                case 7:
                    // Number 7 is the pottery bull; both texts cover the head, horns, legs and the
                    // realism of the figure.
                    LanguageCNBT.text = "北齐·红陶牛";
                    LanguageCNWB.text = "高:35厘米\n1981年太原市王郭村娄睿墓出土\n\n陶牛体格雄健，牛头高昂，脖颈坚挺，犄角冲天, 佩戴有络头、璎珞和杏叶等。四肢有力的叉开、支撑着强壮的躯体。神态威猛,生动写实，匠师对牛的刻画，除了卓越的造型能力，还显然得益于对动物的细致观察。";
                    LanguageENBT.text = "Pottery Bull";
                    LanguageENWB.text = "Height: 35cm."+
                                        "\nIt was unearthed from the Tomb of Lou Rui in Wangguo Village near to Taiyuan City in 1981. The pottery bull is strong and muscular, its raised head  is adorned with wreaths and apricot leaves. "+
                                        "The horns erect proudly. It stands on the ground with its four legs supporting its strong body. The image of the bull is vivid and true to life, which shows a sort of spirits and excellent craftsmanship.";
                    break;
                case 8:
                    // Number 8 is the stone screen plinth; its English text splits the
                    // measurements over two lines.
                    LanguageCNBT.text = "北魏·司马金龙墓石雕柱础";
                    LanguageCNWB.text = "高:16.5厘米\n底座边长:32厘米\n柱孔直径:7厘米\n1965年大同市石家寨村司马金龙墓出土\n\n共出土4件，大小、纹饰略有不同，是漆画屏风（木板漆画）的插座。其中一件柱础为浅灰色细沙石质，方形底座，其上呈覆盆形，顶部高浮雕莲瓣，中心有圆形插孔。周边雕蛟龙穿行于群山之间。方座四边浅浮雕忍冬纹和云纹，方座四角上各有一圆雕伎乐童子，分别作击鼓、吹觱篥、弹琵琶和舞蹈状。柱础底座四边浅浮雕缠枝莲，其间为伎乐人物。装饰内容吸收了佛教、西域及其他外来文化的因素，雕工精美，玲珑脱俗，是北魏雕刻艺术品中的精品。司马金龙之父司马楚之是东晋宗室，因宫廷斗争而转投北魏，娶北魏公主，被封为琅琊王。";
                    LanguageENBT.text = "Screen Plinth of Sima Jinlong";
                    LanguageENWB.text = "Height: 16.5cm,Side length of the base: 32cm,"+
                                        "\nDiameter of the central hole: 7cm.\nIt was unearthed from the Tomb of Sima Jinlong in Shijiazhai Village, Datong City in 1965. "+
                                        "There are total 4 screen plinths discovered, although their sizes and patterns we are slightly different, which were used as the bases of the lacquer screen . \n";
                    break;
                case 9:
                    // Number 9 is the bronze figure holding a plate, the only entry that also
                    // gives a weight.
                    LanguageCNBT.text = "战国·铜牺立人擎盘";
                    LanguageCNWB.text = "高:14.5厘米\n长:18厘米\n盘径:14厘米\n重:1.38公斤\n1965年长治市分水岭出土\n\n盘为圆形，侈口，平底，下接支柱，可以灵活转动，盘底以镂空蟠虺纹装饰。牺牲体肥硕，面部表情温顺，双目圆睁，长吻大耳，四足短而粗壮，站立平稳，牲背上站立一人，面目清秀，束发垂脊，身穿右衽长袍，双臂前伸，手握盘柱。“牺”是古代祭祀所用牲畜的称谓。该器的功能尚待进一步研究。";
                    LanguageENBT.text = "Bronze ox with a Man Standing on the Back and Holding a Plate";
                    LanguageENWB.text = "Height: 14.5cm,Length: 18cm,"+
                                        "\nDiameter of the plate: 14cm,Weight: 1.38kg.\nIt was unearthed in Fenshuiling, Changzhi City in 1965. A round plate is connected with a pillar, which can rotate freely. The bottom of the plate is decorated with many hollowed-out snakes.";
                    break;
                case 10:
                    // Number 10 is the six-wheeled bronze wagon, the highest number handled;
                    // numbers above 10 or below 1 match no case.
                    LanguageCNBT.text = "西周·刖人守囿车";
                    LanguageCNWB.text = "高9.1厘米\n长13.7厘米\n宽11.3厘米\n1989年闻喜县上郭村出土\n\n厢式六轮车，车顶部有双扇盖可以开启，盖面嵌有一猴形捉手，周边围绕四只振翅欲飞的小鸟，器壁饰相背的凤鸟纹，并有兽形装饰，器足由两大、四小共六个轮子组成，可挽环牵引，可用手推转动。器壁一侧有一小环，另一侧开一小门，门扉上立一受了刖刑的人，头戴尖帽，左脚残，左手持拐杖，门栓从此人的右臂腋下穿过，控制车门开闭。整个器物可转动的部位共计15处，共有猴、虎、鸟等14个动物，形象刻画了西周贵族“域养禽兽”的苑囿之景，与《周礼》“刖人使守囿”的记载相吻合。西周晚期青铜艺术精品。";
                    LanguageENBT.text = "Bronze Mini Wagon with Figurine and Animal Designs";
                    LanguageENWB.text = "Height: 9.1cm,Length: 13.7cm,Width: 11.3cm.\nIt was unearthed in Shangguo Village, Wenxi County in1989. "+
                                        "It is a small wagon with six wheels. there are double doors which can open on the top. "+
                                        "A little monkey sitting in the center as knob, which is surrounded by four birds that are fluttering their wings. The wagon is also decorated with patterns of phoenix and various of animals. \n";
                    break;

            }
        
    }
}
