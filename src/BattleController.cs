public class BattleController : CommonController { public void Init(){} }
