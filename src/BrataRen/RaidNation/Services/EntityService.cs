/*
 * Creates Entitas game entities for units, unit groups, chests, buildings, building tiles and
 * dropped gold, attaching id, position and prefab components plus flags read from each id's
 * config. CreateUnitGroup builds a group entity and then one unit entity per configured unit count
 * through CreateUnit, linking each unit back to its group with its formation offset.
 * GetUnitFormation lays those offsets out in rows and uses GetPositionInGroup to center every row
 * and column on the group's origin. All entities go into the shared game context taken in the
 * constructor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BrataRen.RaidNation.Services
{
    public class EntityService
    {
        private GameContext gameContext;

        public EntityService()
        {
            gameContext = Contexts.sharedInstance.game;
        }

        #region Unit

        /// <summary>
        /// Every unit uses the base unit prefab, and exactly one attack flag is set: ranged when
        /// the config has a ranged attack config, melee otherwise.
        /// </summary>
        public GameEntity CreateUnit(string id, int level, Vector2 position)
        {
            ConfigEntity unitConfig = ConfigManager.GetConfigEntity(id);

            GameEntity unitEntity = gameContext.CreateEntity();
            unitEntity.AddId(id);
            unitEntity.AddPrefab("Prefabs/Units/UnitBase");
            unitEntity.AddPosition(position);
            unitEntity.isUnit = true;
            unitEntity.AddLevel(level);


            if (unitConfig.hasRangedAttackConfig)
            {
                unitEntity.isRangedAttack = true;
            }
            else
            {
                unitEntity.isMeleeAttack = true;
            }

            return unitEntity;
        }

        /// <summary>
        /// The unit count comes from the id's unit config, not from a parameter, and each unit is
        /// created with the group's id and level. unitUid is stored on the group's UnitGroup
        /// component alongside the list of created units.
        /// </summary>
        public GameEntity CreateUnitGroup(string unitUid, string id, int level,
            Dictionary<string, ItemData> equipment, Vector2 position, bool isDraggable, bool isTapable)
        {
            GameEntity unitGroupEntity = gameContext.CreateEntity();
            unitGroupEntity.AddId(id);
            unitGroupEntity.AddPrefab("Prefabs/Units/UnitGroup");
            unitGroupEntity.AddPosition(position);
            unitGroupEntity.AddLevel(level);
            unitGroupEntity.AddEquipment(equipment);
            unitGroupEntity.isTapable = isTapable;

            ConfigEntity unitConfigEntity = ConfigManager.GetConfigEntity(id);
            int count = unitConfigEntity.unitConfig.count;
            List<Vector2> unitFormation = GetUnitFormation(count);

            // Units are laid out in rows of five. For example, count 7 gives rows 2 and
            // remainder 2: a full row of five, then a row of two.
            int rows = Mathf.CeilToInt(count / (float)Constants.Game.MAX_UNITS_PER_COLUMN);
            int remainder = count % Constants.Game.MAX_UNITS_PER_COLUMN;

            if (isDraggable)
            {
                Vector2 offset = new Vector2(0, 0.1f);
                // The drag footprint is sized from the formation: height from the row count, width
                // from the units in a row, each plus a border. A single partial row, such as count
                // 3, uses 3 unit widths, while two or more rows use a full row's width. The
                // Vector2 holds height first, then width.
                float height = rows * Constants.Game.UNITS_UNIT_SIZE + Constants.Game.UNITS_BORDER_SIZE;
                float width = (rows == 1 && remainder > 0 ? remainder : Constants.Game.MAX_UNITS_PER_COLUMN) * Constants.Game.UNITS_UNIT_SIZE + Constants.Game.UNITS_BORDER_SIZE;
                Vector2 dimension = new Vector2(height, width);
                unitGroupEntity.AddDraggable(gameContext.campAreaEntity, offset, dimension);
            }

            List<GameEntity> units = new List<GameEntity>();
            for (int i = 0; i < count; i++)
            {
                // The formation offset serves as both the unit's position and its stored offset
                // within the group; the formation always has exactly count entries, so index i is
                // always valid.
                GameEntity unitEntity = CreateUnit(id, level, unitFormation[i]);
                unitEntity.AddAssignedGroup(unitFormation[i], unitGroupEntity);
                units.Add(unitEntity);
            }

            unitGroupEntity.AddUnitGroup(unitUid, units);

            return unitGroupEntity;
        }

        /// <summary>
        /// Returns count offsets row by row: the row index sets the x offset (negated) and the
        /// column index sets y. For count 7 this gives five offsets in the first row and two,
        /// centered on their own, in the second; count 0 gives an empty list.
        /// </summary>
        private List<Vector2> GetUnitFormation(int count)
        {
            List<Vector2> formation = new List<Vector2>();
            int rows = Mathf.CeilToInt(count / (float)Constants.Game.MAX_UNITS_PER_COLUMN);
            int remainder = count % Constants.Game.MAX_UNITS_PER_COLUMN;

            for (int i = 0; i < rows; i++)
            {
                // Only the last row takes the remainder. A count that divides evenly by 5 has
                // remainder 0, so every row stays full.
                int columns = (i == (rows - 1) && remainder > 0) ? remainder : Constants.Game.MAX_UNITS_PER_COLUMN;
                float yTranslate = GetPositionInGroup(i, Constants.Game.UNITS_SPACING, Constants.Game.UNITS_UNIT_SIZE, rows);
                for (int j = 0; j < columns; j++)
                {
                    float xTranslate = GetPositionInGroup(j, Constants.Game.UNITS_SPACING, Constants.Game.UNITS_UNIT_SIZE, columns);
                    formation.Add(new Vector2(-yTranslate, xTranslate));
                }
            }

            return formation;
        }

        /// <summary>
        /// Centers slot number position in a line of columns slots around 0: groupSize is the total
        /// span, and each slot's midpoint is shifted back by half of it. With unitSize 1, spacing
        /// 0.5 and 3 slots, groupSize is 4 and the slots land at -1.5, 0 and 1.5.
        /// </summary>
        private float GetPositionInGroup(int position, float spacing, float unitSize, int columns)
        {
            float groupSize = columns * (unitSize + spacing) - spacing;
            return (unitSize + spacing) * position + unitSize * 0.5f - groupSize * 0.5f;
        }

        #endregion

        #region Chest

        /// <summary>
        /// Chests are made draggable against the chest area entity with no offset and a 1 by 1
        /// size. Mergeability, merge id and prefab name come from the chest config, and AddChest
        /// stores the type, the gold amount and whether the chest was dropped.
        /// </summary>
        public GameEntity CreateMergeableChest(string type, Vector2 position, int goldAmount, bool isDropped)
        {
            GameEntity chestEntity = Contexts.sharedInstance.game.CreateEntity();

            ConfigEntity chestConfigEntity = ConfigManager.GetConfigEntity(type);
            chestEntity.AddId(type);
            chestEntity.isMergeable = chestConfigEntity.chestDataConfig.mergeable;
            chestEntity.AddDraggable(gameContext.chestAreaEntity, Vector2.zero, new Vector2(1, 1));
            chestEntity.AddMergeId(chestConfigEntity.chestDataConfig.mergeId);
            chestEntity.AddPrefab("Prefabs/Chest/" + chestConfigEntity.chestDataConfig.prefabPath);
            chestEntity.AddPosition(position);
            chestEntity.AddChest(type, goldAmount, isDropped);

            return chestEntity;
        }

        #endregion

        #region Building

        /// <summary>
        /// position is a slot index: it is stored on the Building component and also picks the
        /// world position from BUILDING_POSITIONS, so it must fall within that array. Buildings
        /// with a factory config get a ResourceFactory that starts at 0 and uses the capacity for
        /// their level.
        /// </summary>
        public GameEntity CreateBuilding(string id, int level, int position)
        {
            GameEntity buildingEntity = gameContext.CreateEntity();
            ConfigEntity buildingConfigEntity = ConfigManager.GetConfigEntity(id);

            buildingEntity.AddId(id);
            buildingEntity.AddLevel(level);
            buildingEntity.AddBuilding(position);
            buildingEntity.isFarm = buildingConfigEntity.isFarm;
            buildingEntity.isBarrack = buildingConfigEntity.isBarrack;
            buildingEntity.isSummoner = buildingConfigEntity.isSummoner;
            buildingEntity.isTapable = true;

            if (buildingConfigEntity.hasFactoryConfig)
            {
                // capacity is indexed by level - 1, so level 1 reads the first entry; level must
                // be at least 1 and no higher than the array length.
                int maxAmount = buildingConfigEntity.factoryConfig.capacity[level - 1];
                buildingEntity.AddResourceFactory(0, maxAmount, 0);
            }

            buildingEntity.AddPosition(Constants.Building.BUILDING_POSITIONS[position]);
            buildingEntity.AddPrefab("Prefabs/Buildings/BuildingBase");

            return buildingEntity;
        }

        /// <summary>
        /// Empty building slot that uses the same slot index scheme as CreateBuilding. It is
        /// tapable and has the fixed id "building_tile".
        /// </summary>
        public GameEntity CreateBuildingTile(int position)
        {
            GameEntity buildingTileEntity = gameContext.CreateEntity();
            buildingTileEntity.AddId("building_tile");
            buildingTileEntity.AddPrefab("Prefabs/Buildings/BuildingTile");
            buildingTileEntity.AddPosition(Constants.Building.BUILDING_POSITIONS[position]);
            buildingTileEntity.isTapable = true;
            buildingTileEntity.AddBuildingTile(position);

            return buildingTileEntity;
        }

        #endregion

        #region Gold

        /// <summary>
        /// Tapable gold pickup that carries the dropped amount.
        /// </summary>
        public GameEntity CreateDroppedGold(Vector3 position, int amount)
        {
            GameEntity entity = gameContext.CreateEntity();

            entity.AddId("gold");
            entity.AddPrefab("Prefabs/Gold");
            entity.AddPosition(position);
            entity.AddDroppedGold(amount);
            entity.isTapable = true;

            return entity;
        }

        #endregion
    }
}
