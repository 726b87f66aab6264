/*
 * Holds three integer fields behind get/set method pairs: an id, a tile-and-item id and a scene
 * id. There are no checks, and every field is zero until set.
 */
using UnityEngine;

namespace Assets.Scripts.Model
{
    public class ObstructsIndexModel
    {
        /// <summary>
        ///  id的值是obstructs_index表格里的tile_type列的值
        /// </summary>
        private int id;
        private int tileAndItemId;
        private int sceneId;

        public int getId()
        {
            return id;
        }

        public void setId(int id)
        {
            this.id = id;
        }

        public int getTileAndItemId()
        {
            return tileAndItemId;
        }

        public void setTileAndItemId(int tileAndItemId)
        {
            this.tileAndItemId = tileAndItemId;
        }

        public int getSceneId()
        {
            return sceneId;
        }

        /// <summary>
        /// The parameter is called id, but it writes sceneId.
        /// </summary>
        public void setSceneId(int id)
        {
            this.sceneId = id;
        }
    }
}
