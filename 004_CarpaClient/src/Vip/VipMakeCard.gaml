<Form>
  <HiddenField Name="VIPZKGL_XG" />
  <XWSelectorEdit Name="VipType" />
  <DropDownEdit Name="state" DataField="state" />
  <Button Name="__button1" Text="查询所选择的状态的所有 会员卡记录" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="批量办卡-先弹出新的一个窗口选择批量卡类型" />
  <Button Name="__button3" Text="一般单张办卡" />
  <Button Name="btnEdit" Text="修改选中的会员卡信息" />
  <Button Name="__button4" Text="Deletes only after confirmation" />
  <Button Name="__button5" Text="doStop" />
  <Button Name="btnStart" Text="doStart" />
</Form>
