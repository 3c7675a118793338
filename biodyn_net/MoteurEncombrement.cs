/*
 * Separates overlapping items at each execution step, then passes the list on. For each item it
 * looks up one conflicting item through TestCollision1N. When their boxes overlap in x and y, it
 * computes a small step that moves the item away from that item's centre. Every step is applied
 * only after all have been computed, and the list is then relayed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace biodyn_net
{
    public partial class MoteurEncombrement : BioDyn
    {
        public MoteurEncombrement()
        {
            InitializeComponent();
        }



        public override void BioDynExec_Principale(String msg, List<BioDyn> lstManip)
        {
            base.BioDynExec_Principale(msg, lstManip);

            // A negative entry means no conflict; any other value is used as an index into the
            // same list.
            int[] idx_buste_conflit = new int[_ListManipulesCourante.Count];
            for (int b = 0; b < _ListManipulesCourante.Count; b++)
            {
                BioDyn manip = _ListManipulesCourante[b];
                idx_buste_conflit[b] = TestCollision1N(manip, _ListManipulesCourante);
            }
            double[] vx = new double[_ListManipulesCourante.Count];
            double[] vy = new double[_ListManipulesCourante.Count];
            double[] vz = new double[_ListManipulesCourante.Count];
            for (int b = 0; b < _ListManipulesCourante.Count; b++)
            {

                BioDyn m_1 = null;
                BioDyn m_2 = null;
                if (idx_buste_conflit[b] >= 0)
                {
                    m_1 = _ListManipulesCourante[b];
                    if (idx_buste_conflit[b] >= 0)
                    {
                        m_2 = _ListManipulesCourante[idx_buste_conflit[b]];
                        // These are the centre-to-centre offsets from m_1 to m_2.
                        double delta_x = m_2._real_position_x + m_2._real_size_x / 2 - (m_1._real_position_x + m_1._real_size_x / 2);
                        double delta_y = m_2._real_position_y + m_2._real_size_y / 2 - (m_1._real_position_y + m_1._real_size_y / 2);
                        double dx = m_1._real_size_x / 2 + m_2._real_size_x / 2;
                        double dy = m_1._real_size_y / 2 + m_2._real_size_y / 2;
                        // Overlap on an axis holds when the centre offset is within the sum of the
                        // half-sizes.
                        if ((Math.Abs(delta_x) <= dx) && (Math.Abs(delta_y) <= dy))
                        {
                            // The step is a tenth of the shallower penetration: with dx=10,
                            // delta_x=4, dy=10 and delta_y=8, it gives min(6,2)/10=0.2.
                            double factor = Math.Min(dx-Math.Abs(delta_x), dy-Math.Abs(delta_y))/10;
                            double alpha = Math.Atan2(delta_y, delta_x);
                            // When m_2 has the smaller surface, the step shrinks by the area
                            // ratio.
                            double r = m_2.SurfaceReal() / m_1.SurfaceReal();
                            if (r < 1) factor *= r;
                            vx[b] = -factor * Math.Cos(alpha);
                            vy[b] = -factor * Math.Sin(alpha);
                        }
                    }
                }
            }
            // Moves are applied in a separate pass, so each step is computed from unmoved
            // positions; vz stays zero.
            for (int b = 0; b < _ListManipulesCourante.Count; b++)
            {
                BioDyn manip = _ListManipulesCourante[b];
                manip._real_position_x += vx[b];
                manip._real_position_y += vy[b];
                manip._real_position_z += vz[b];
                manip.RealToInterfaceLocation();
            }
            BioDynExec_Relayer(_ListManipulesCourante);
        }
    }
}
