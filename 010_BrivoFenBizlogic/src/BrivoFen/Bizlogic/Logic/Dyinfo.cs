using System;
using System.Data;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>The project's clarification rounds: a new round, removing one.</summary>
    public class Dyinfo
    {
        /// <summary>Adds the next round (number after the last one, dated now).</summary>
        public virtual ZBGL_DyList NewDy()
        {
            DataTable last = new DB_ZBGL_DyList().GetList(" 1=1 order by DyNum desc").Tables[0];
            ZBGL_DyList dy = new ZBGL_DyList();
            dy.DyGuid = Guid.NewGuid().ToString();
            dy.Dynum = last.Rows.Count == 0 ? 1 : Convert.ToInt32(last.Rows[0]["DyNum"]) + 1;
            dy.CreateDate = DateTime.Now;
            new DB_ZBGL_DyList().Add(dy);
            return dy;
        }

        /// <summary>Removes the round with the guid.</summary>
        public void DeleteDy(string dyGuid)
        {
            new DBHelper().ExecuteSql("delete from ZBGL_DyList where DyGuid=@p0", dyGuid);
        }
    }
}
