<Form>
  <PageControl Name="pageControl" />
  <TabPage Name="CustomSett" />
  <TextEdit Name="customsettle1" DataField="customsettle1" />
  <XWSelectorEdit Name="Customset1" />
  <TextEdit Name="customsettle2" DataField="customsettle2" />
  <XWSelectorEdit Name="Customset2" />
  <TabPage Name="SettPaytypeSet" />
  <VPanel Name="baseothercomment" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="上移具体操作" />
  <Button Name="__button2" Text="下移具体操作" />
  <Button Name="__button3" Text="保存数据" />
</Form>
