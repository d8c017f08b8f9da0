<Form xmlns:cc="CarpaClient.Controls">
  <HPanel Name="HPanel" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
    <Column DataField="saleprice" />
    <Column DataField="saletotal" />
  </cc:RFGrid>
  <Button Name="__button1" Text="重新查询按钮实现" />
  <Button Name="btnshowbill" Text="查看源单" />
  <Button Name="btnrecept" Text="接收按钮点击实现" />
  <Button Name="btnfeeback" Text="反馈按钮点击实现" />
  <Button Name="btnrepair" Text="修复按钮点击实现" />
  <Button Name="btncancle" Text="取消按钮点击实现" />
  <Button Name="btndistribute" Text="分配按钮点击实现" />
  <Button Name="btnreset" Text="恢复按钮点击实现" />
  <TextEdit Name="feedback" />
  <XWSelectorEdit Name="etypeid" />
</Form>
