<Form>
  <HiddenField Name="dbName" />
  <XWGrid Name="gridSource">
    <MultiSelectColumn Name="__卍gridSource卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="sourcePre" />
  <XWNextLayerButton Name="sourceNext" />
  <XWGrid Name="gridTarget" />
  <XWPrevLayerButton Name="targetPre" />
  <XWNextLayerButton Name="targetNext" />
  <Button Name="__button1" Text="特别提醒" />
  <Button Name="__button2" Text="搬移操作" />
  <RadioButtonList Name="option" />
</Form>
