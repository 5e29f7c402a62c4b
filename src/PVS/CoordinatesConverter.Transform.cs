using System; 

namespace PVS { 
    public partial class CoordinatesConverter  
    { 
        /// <summary>
        /// Each of these left-multiplies the current matrix, like the rotate methods: translating
        /// along an axis adds d times row 3 to that axis' row, scaling multiplies that row.
        /// </summary>
        public void translateX(float dx) 
        { 
            for (int i = 0; i < 4; i++) 
            { 
                matrix[0][i] += dx * matrix[3][i]; 
            } 
        }
        public void translateY(float dy) 
        { 
            for (int i = 0; i < 4; i++) 
            { 
                matrix[1][i] += dy * matrix[3][i]; 
            } 
        }
        public void translateZ(float dz) 
        { 
            for (int i = 0; i < 4; i++) 
            { 
                matrix[2][i] += dz * matrix[3][i]; 
            } 
        }
        public void scaleX(float sx) 
        { 
            for (int i = 0; i < 4; i++) 
            { 
                matrix[0][i] *= sx; 
            } 
        }
        public void scaleY(float sy) 
        { 
            for (int i = 0; i < 4; i++) 
            { 
                matrix[1][i] *= sy; 
            } 
        }
        public void scaleZ(float sz) 
        { 
            for (int i = 0; i < 4; i++) 
            { 
                matrix[2][i] *= sz; 
            } 
        }
    } 
}
