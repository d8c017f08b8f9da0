<Form>
  <Label Name="stypefullname" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="录入按钮点击事件" />
</Form>
