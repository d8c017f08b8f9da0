<Form>
  <XWGrid Name="gridfrom1" />
  <XWPrevLayerButton Name="fromPreBtn1" />
  <XWNextLayerButton Name="fromNextBtn1" />
  <XWGrid Name="gridtarget1" />
  <XWPrevLayerButton Name="targetPreBtn1" />
  <XWNextLayerButton Name="targetNextBtn1" />
  <Button Name="start1" Text="开始搬移" />
  <Button Name="stop1" Text="停止数据搬移按钮事件" />
  <Button Name="btnNext1" Text="开始数据搬移按钮事件" />
  <Button Name="btnSame1" Text="搬移目标为目标项的后一级" />
  <XWGrid Name="gridfrom2" />
  <XWPrevLayerButton Name="fromPreBtn2" />
  <XWNextLayerButton Name="fromNextBtn2" />
  <XWGrid Name="gridtarget2" />
  <XWPrevLayerButton Name="targetPreBtn2" />
  <XWNextLayerButton Name="targetNextBtn2" />
  <Button Name="start2" Text="开始搬移" />
  <Button Name="stop2" Text="停止数据搬移按钮事件" />
  <Button Name="btnNext2" Text="开始数据搬移按钮事件" />
  <Button Name="btnSame2" Text="搬移目标为目标项的后一级" />
  <XWSelectorEdit Name="Branch3" />
  <Button Name="__button1" Text="分支机构选择" />
  <XWGrid Name="gridfrom3" />
  <XWPrevLayerButton Name="fromPreBtn3" />
  <XWNextLayerButton Name="fromNextBtn3" />
  <XWGrid Name="gridtarget3" />
  <XWPrevLayerButton Name="targetPreBtn3" />
  <XWNextLayerButton Name="targetNextBtn3" />
  <Button Name="start3" Text="开始搬移" />
  <Button Name="stop3" Text="停止数据搬移按钮事件" />
  <Button Name="btnNext3" Text="开始数据搬移按钮事件" />
  <Button Name="btnSame3" Text="搬移目标为目标项的后一级" />
  <XWGrid Name="gridfrom4" />
  <XWPrevLayerButton Name="fromPreBtn4" />
  <XWNextLayerButton Name="fromNextBtn4" />
  <XWGrid Name="gridtarget4" />
  <XWPrevLayerButton Name="targetPreBtn4" />
  <XWNextLayerButton Name="targetNextBtn4" />
  <Button Name="start4" Text="开始搬移" />
  <Button Name="stop4" Text="停止数据搬移按钮事件" />
  <Button Name="btnNext4" Text="开始数据搬移按钮事件" />
  <Button Name="btnSame4" Text="搬移目标为目标项的后一级" />
  <XWSelectorEdit Name="Branch5" />
  <Button Name="__button2" Text="分支机构选择" />
  <XWGrid Name="gridfrom5" />
  <XWPrevLayerButton Name="fromPreBtn5" />
  <XWNextLayerButton Name="fromNextBtn5" />
  <XWGrid Name="gridtarget5" />
  <XWPrevLayerButton Name="targetPreBtn5" />
  <XWNextLayerButton Name="targetNextBtn5" />
  <Button Name="start5" Text="开始搬移" />
  <Button Name="stop5" Text="停止数据搬移按钮事件" />
  <Button Name="btnNext5" Text="开始数据搬移按钮事件" />
  <Button Name="btnSame5" Text="搬移目标为目标项的后一级" />
  <XWSelectorEdit Name="Branch6" />
  <Button Name="__button3" Text="分支机构选择" />
  <XWGrid Name="gridfrom6" />
  <XWPrevLayerButton Name="fromPreBtn6" />
  <XWNextLayerButton Name="fromNextBtn6" />
  <XWGrid Name="gridtarget6" />
  <XWPrevLayerButton Name="targetPreBtn6" />
  <XWNextLayerButton Name="targetNextBtn6" />
  <Button Name="start6" Text="开始搬移" />
  <Button Name="stop6" Text="停止数据搬移按钮事件" />
  <Button Name="btnNext6" Text="开始数据搬移按钮事件" />
  <Button Name="btnSame6" Text="搬移目标为目标项的后一级" />
  <XWGrid Name="gridfrom7" />
  <XWPrevLayerButton Name="fromPreBtn7" />
  <XWNextLayerButton Name="fromNextBtn7" />
  <XWGrid Name="gridtarget7" />
  <XWPrevLayerButton Name="targetPreBtn7" />
  <XWNextLayerButton Name="targetNextBtn7" />
  <Button Name="start7" Text="开始搬移" />
  <Button Name="stop7" Text="停止数据搬移按钮事件" />
  <Button Name="btnNext7" Text="开始数据搬移按钮事件" />
  <Button Name="btnSame7" Text="搬移目标为目标项的后一级" />
</Form>
