/*
 * Holds one combatant's stats and runs its attack turn. setInfo fills the stats from an enemy
 * record or a user hero. beginAttack picks a normal attack (animId 2) or a skill (3); a skill
 * first shows its name banner and continues in attackType. attackType may roll a buff, then
 * attacks in place for skill type 2 or runs to the target. Attack applies the damage,
 * AttackAnimOver walks back, and attackOver sets isAttackOver. A buff is kept in buffInfo with a
 * turn count in hasBuff, which thisBuffBiaoXian counts down.
 */
using UnityEngine;

public class HeroAttackInfo : MonoBehaviour {
	
	int type;
	public int hp;
	public string name;
	int attack;
	int fangYu;
	public int Class;
	public int attack_type;
	public int denfense_type;
	public SkillInfo puGong;
	public SkillInfo skill;
	public GameObject target;
	public bool isAttackOver = false;
	public bool isDie = false;
	
	int animId;
	public UserHeroInfo userHeroInfo;
	public DiRenInfo direnInfo;
	public GameObject gethit;
	public GameObject qian;
	public GameObject buffJiao;
	public GameObject buffTou;
	public float qianNum;
	public Renderer thisRenderer;
	GameObject effect;
	public bool isMaoZi = false;//冒字
	public int shangHai;
	public int hasBuff = 0;
	public BuffInfo buffInfo;
	public int buffXue = 0;
	public int buffFang = 0;
	public int buffAttack;
	public bool isBuffMaoZi;
	GameObject buffEffect;

	
	void Start () {
		this.GetComponent<Animator>().SetTrigger ("stand");
		qianNum = qian.transform.position.x;
	}
	
	void Update () {	
		// isDie makes the death trigger fire only once. hp is clamped to 0 so the attacker's check
		// hp == 0 in attackOver destroys this object.
		if(hp <= 0 && !isDie)
		{
			hp = 0;
			goDie();
		}
	}
	
	public void goDie()
	{
		isDie = true;
		this.GetComponent<Animator>().SetTrigger("dead");
		
	}
	
  	public void die()//人死
	{
	}
	
	//开始攻击
	public void beginAttack(int _animId)
	{
		// animId 0 ends the turn at once, with no movement, damage or buff.
		if(isDie)
		{
			return;
		}
		animId = _animId;
		if(animId == 0)
		{
			attackOver();
			return;
		}
		// z is 1 while acting and goes back to 0 in attackOver.
		this.transform.localPosition = new Vector3(this.transform.localPosition.x,0,1);
		if(animId == 2)//物攻
		{
			type = puGong.skillType;
			attackType();
		}
		else if(animId == 3)//技能
		{
			type = skill.skillType;
			// A localScale.x of 1 shows the banner on the right with the enemy portrait; any other
			// scale shows it on the left with the hero portrait. attackType runs as the banner's
			// callback about one second later.
			if(this.transform.localScale.x == 1)
			{
				SkillNameEffect._instance.setInfo(attackType,1,skill,PathAllStatic.hero + direnInfo.touXiang);
			}
			else
			{
				SkillNameEffect._instance.setInfo(attackType,0,skill,PathAllStatic.hero + userHeroInfo.hero.touXiang);
			}
		}
	}
	
	//计算增强
	public void jiSuanBuff(BuffInfo _buff,SkillInfo _skill)
	{
		// The int range gives 0 to 99, so buffGaiLv works as a percent: with 30, rolls 0 to 29
		// apply the buff. target 1 buffs this combatant and 0 buffs the target. shengXiao 0 also
		// runs the first buff tick at once.
		int num = Random.Range(0,100);
		if(num < _skill.buffGaiLv)
		{
			if(_buff.target == 1)
			{
				setBuff(_buff,attack);
				if(_buff.shengXiao == 0)
				{
					thisBuffBiaoXian();
				}
			}
			if(_buff.target == 0)
			{
				target.GetComponent<HeroAttackInfo>().setBuff(_buff,attack);
				if(_buff.shengXiao == 0)
				{
					target.GetComponent<HeroAttackInfo>().thisBuffBiaoXian();
				}
			}
		}
	}

	public void attackType()//攻击类型
	{
		
		BuffInfo _buff;
		if(animId == 2)
		{
			_buff = GameConfigure.buffData.getBuffInfoForID(puGong.buff);
		}
		else
		{
			_buff = GameConfigure.buffData.getBuffInfoForID(skill.buff);
		}
		
		// Buffs with shengXiao 0 roll before moving; shengXiao 1 rolls after the hit in Attack.
		// Both roll against the chance of the attack or skill that carries the buff.
		if(_buff != null && _buff.shengXiao == 0)
		{
			jiSuanBuff(_buff,animId == 2 ? puGong : skill);
		}
		
		// Type 2 acts in place. Other types run for 0.3 s to the target's qianNum, offset by this
		// object's parent x, and then switch to the attack animation.
		if(type == 2)
		{
			changeAttackAnim();
			return;
		}
		
		this.GetComponent<Animator>().SetTrigger("run");
		iTween.moveTo(this.gameObject,0.3f,0,new Vector3(target.GetComponent<HeroAttackInfo>().qianNum - this.transform.parent.position.x,0,1),iTween.EasingType.linear);
		this.Invoke("changeAttackAnim",0.3f);
	}

	public void changeAttackAnim()
	{
		if(animId == 2)
		{
			// Cancelled because this method is reached both directly, for type 2, and through
			// Invoke.
			this.CancelInvoke("changeAttackAnim");
			this.GetComponent<Animator>().SetTrigger("attack");
			effect = Instantiate(Resources.Load(PathAllStatic.attackEffect + puGong.teXiao, typeof(GameObject))) as GameObject;
			effect.transform.parent = gethit.transform;
			effect.transform.localPosition = Vector3.zero;
			effect.transform.localScale = Vector3.one;
			// A mirrored combatant (scale x of -1) turns the effect 180 degrees about y.
			if(this.transform.localScale.x == -1)
			{
				effect.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
			}
		}
		else if(animId == 3)
		{
			this.CancelInvoke("changeAttackAnim");
			this.GetComponent<Animator>().SetTrigger("skill");
			effect = Instantiate(Resources.Load(PathAllStatic.attackEffect + skill.teXiao, typeof(GameObject))) as GameObject;
			effect.transform.parent = this.transform;
			effect.transform.localPosition = Vector3.zero;
			if(this.transform.localScale.x == -1)
			{
				effect.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
			}
		}
	}
	
	public void Attack()//攻击
	{
		if(target != null)
		{
			int shang = 0;
			BuffInfo _buff;
			if(animId == 2)
			{
				_buff = GameConfigure.buffData.getBuffInfoForID(puGong.buff);
				// Example: attack 50, buffAttack 0, target fangYu 20, buffFang 5 gives 25. For a
				// skill with jiNengShangHai 150, 50*150/100 gives 75 before the defence is taken
				// off (integer division). The damage is raised to at least 1.
				shang = attack + buffAttack - (target.GetComponent<HeroAttackInfo>().fangYu + target.GetComponent<HeroAttackInfo>().buffFang);
			}
			else
			{
				_buff = GameConfigure.buffData.getBuffInfoForID(skill.buff);
				shang = attack * skill.jiNengShangHai / 100 + buffAttack - (target.GetComponent<HeroAttackInfo>().fangYu + target.GetComponent<HeroAttackInfo>().buffFang);
			}
			if(shang <= 0)
			{
				shang = 1;
			}
			target.GetComponent<HeroAttackInfo>().BeiJiXiaoGuo(shang);
			
			if(_buff != null && _buff.shengXiao == 1)
			{
				jiSuanBuff(_buff,animId == 2 ? puGong : skill);
			}
			// Marks that the target should show its damage number.
			target.GetComponent<HeroAttackInfo>().isMaoZi = true;
		}
	}
	
	void BeiJiXiaoGuo(int shang)
	{
		shangHai = shang;
		// Combat hp may go negative until Update clamps it. The saved hero hp is floored at 0
		// here.
		this.hp -= shangHai;
		
		if(userHeroInfo != null)
		{
			userHeroInfo.hp -= shangHai;
			if(userHeroInfo.hp < 0)
			{
				userHeroInfo.hp = 0;
			}
		}
		
	}
	
	public void bianHong()
	{
		target.GetComponent<HeroAttackInfo>().thisRenderer.material.color = Color.red;
	}
	
	public void HuiXueXiaoGuo()
	{
		this.hp += buffXue;
		if(userHeroInfo != null)
		{
			userHeroInfo.hp += buffXue;
			// Only the saved hero hp is capped at getHPAll; combat hp is not.
			if(userHeroInfo.hp >= userHeroInfo.getHPAll())
			{
				userHeroInfo.hp = userHeroInfo.getHPAll();
			}
		}
		isBuffMaoZi = true;
	}
	
	public void bianBai()
	{
		target.GetComponent<HeroAttackInfo>().thisRenderer.material.color = Color.white;
	}
	
	public void AttackAnimOver()//攻击动画结束
	{
		if(type == 2)
		{
			attackOver();
			return;
		}
		this.GetComponent<Animator>().SetTrigger("run");
		iTween.moveTo(this.gameObject,0.3f,0,new Vector3(0,0,0),iTween.EasingType.linear);
		this.Invoke("attackOver",0.3f);
	}
		
	public void attackOver()
	{
		this.CancelInvoke("attackOver");
		isAttackOver = true;
		// The target is destroyed only when its hp is exactly 0, the value its Update clamps to.
		if(target.GetComponent<HeroAttackInfo>().hp == 0)
		{
			Destroy(target);
		}
		this.transform.localPosition = new Vector3(this.transform.localPosition.x,0,0);
		this.GetComponent<Animator>().SetTrigger("stand");
		Destroy(effect);
	}
	 
	public void setInfo(DiRenInfo diren)//怪物
	{
		direnInfo = diren;
		hp = diren.hp;
		attack = diren.attack;
		fangYu = diren.fangYu;
		name = diren.name;
		skill = GameConfigure.skillData.getSkillInfoForID(diren.skillId);
		puGong = GameConfigure.skillData.getSkillInfoForID(diren.attackId);
		Class = diren.biaoXianClass;
		
	}
	
	public int thisBuffBiaoXian()//buff表现
	{
		// With hasBuff 3, calls 1 to 3 each use up a turn and call 4 clears the buff and its
		// modifiers. Types 1 and 2 return 1. Type 3 deals buffXue as damage and type 6 heals
		// buffXue; the other types only count down.
		if(buffInfo != null && hasBuff == 0)
		{
			buffInfo = null;
			buffXue = 0;
			buffFang = 0;
			buffAttack = 0;
			return 0;
		}
		if(buffInfo != null)
		{
			hasBuff--;
			switch(buffInfo.type)
			{
				case 1:
					return 1;
				case 2:
					return 1;
				case 3:
					BeiJiXiaoGuo(buffXue);
					isBuffMaoZi = true;
					break;
				case 4:
					break;
				case 5:
					break;
				case 6:
					HuiXueXiaoGuo();
					break;
				case 7:
					break;
				case 8:
					break;
			}
		}
		return 0;
	}
	
	
	
	public void setBuff(BuffInfo buff,int attackNum)
	{
		buffInfo = buff;
		// typeLiangJi is the number of turns; a new buff replaces any active one and its effect.
		hasBuff = buffInfo.typeLiangJi;
		buffXue = 0;
		buffFang = 0;
		buffAttack = 0;
		switch(buffInfo.type)
		{
			case 3:
				// Types 3 and 6 scale attackNum, the attack of the combatant that applied the
				// buff. Types 4 and 5 lower this combatant's fangYu or attack, and 7 and 8 raise
				// them: shuLiangJi 20 on fangYu 40 gives -8 for type 4 and +8 for type 7. Type 3
				// is at least 1.
				buffXue = attackNum * buffInfo.shuLiangJi/100;
				if(buffXue <= 0)
				{
					buffXue = 1;
				}
				break;
			case 4:
				buffFang = fangYu * buffInfo.shuLiangJi/-100;
				break;
			case 5:
				buffAttack = attack * buffInfo.shuLiangJi/-100;
				break;
			case 6:
				buffXue = attackNum * buffInfo.shuLiangJi/100;
				break;
			case 7:
				buffFang = fangYu * buffInfo.shuLiangJi/100;
				break;
			case 8:
				buffAttack = attack * buffInfo.shuLiangJi/100;
				break;
		}
	}
	
	public void pingZhen()
	{
		CameraJB.shakeCamera();
	}
	
	public void setInfo(UserHeroInfo user)//本方
	{
		userHeroInfo = user;
		hp = user.hp;
		attack = user.getGongJiAll();
		fangYu = user.getFangYuAll();
		name = user.hero.name;
		skill = GameConfigure.skillData.getSkillInfoForID(user.hero.skillId);
		puGong = GameConfigure.skillData.getSkillInfoForID(user.hero.attackId);
		Class = user.dengJi;
	}
		
}
