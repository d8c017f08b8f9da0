<Form>
  <XWGrid Name="gridSource" />
  <XWPrevLayerButton Name="sourcePre" />
  <XWNextLayerButton Name="sourceNext" />
  <TreeView Name="tree" />
  <XWGrid Name="gridTarget" />
  <RadioButtonList Name="specal" />
  <NumberEdit Name="specalprice" />
  <Button Name="__button1" Text="发布" />
  <Button Name="__button2" Text="取消发布" />
</Form>
