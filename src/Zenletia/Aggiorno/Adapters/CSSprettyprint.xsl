<?xml version="1.0" encoding="utf-8"?>
<!--
  Prints the urn:ais.css XML written by the CSS parser back as CSS text: one rule per block,
  one declaration per line, indented by four spaces (eight inside @media).
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:c="urn:ais.css">
  <xsl:output method="text" encoding="utf-8"/>

  <xsl:variable name="nl" select="'&#10;'"/>
  <xsl:variable name="tab" select="'    '"/>

  <xsl:template match="c:css">
    <xsl:if test="@charset_string">
      <xsl:value-of select="concat('@charset ', @charset_string, ';', $nl)"/>
    </xsl:if>
    <xsl:apply-templates select="*"/>
  </xsl:template>

  <xsl:template match="c:import">
    <xsl:text>@import </xsl:text>
    <xsl:choose>
      <xsl:when test="@import_string_type = 'uri'">
        <xsl:value-of select="concat('url(', @import_string, ')')"/>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="@import_string"/>
      </xsl:otherwise>
    </xsl:choose>
    <xsl:if test="c:medium">
      <xsl:text> </xsl:text>
      <xsl:apply-templates select="c:medium"/>
    </xsl:if>
    <xsl:value-of select="concat(';', $nl)"/>
  </xsl:template>

  <xsl:template match="c:medium">
    <xsl:if test="position() &gt; 1">, </xsl:if>
    <xsl:value-of select="@ident"/>
  </xsl:template>

  <xsl:template match="c:media">
    <xsl:value-of select="$nl"/>
    <xsl:text>@media </xsl:text>
    <xsl:apply-templates select="c:mediae/c:medium"/>
    <xsl:value-of select="concat(' {', $nl)"/>
    <xsl:apply-templates select="c:rulesets/c:ruleset">
      <xsl:with-param name="indent" select="$tab"/>
    </xsl:apply-templates>
    <xsl:value-of select="concat('}', $nl)"/>
  </xsl:template>

  <xsl:template match="c:page">
    <xsl:value-of select="$nl"/>
    <xsl:text>@page</xsl:text>
    <xsl:if test="c:pseudo_page">
      <xsl:value-of select="concat(' :', c:pseudo_page/@ident)"/>
    </xsl:if>
    <xsl:value-of select="concat(' {', $nl)"/>
    <xsl:apply-templates select="c:declaration"/>
    <xsl:value-of select="concat('}', $nl)"/>
  </xsl:template>

  <xsl:template match="c:ruleset">
    <xsl:param name="indent" select="''"/>
    <xsl:value-of select="concat($nl, $indent)"/>
    <xsl:apply-templates select="c:selectors/c:selector"/>
    <xsl:value-of select="concat(' {', $nl)"/>
    <xsl:apply-templates select="c:declarations/c:declaration">
      <xsl:with-param name="indent" select="concat($indent, $tab)"/>
    </xsl:apply-templates>
    <xsl:value-of select="concat($indent, '}', $nl)"/>
  </xsl:template>

  <xsl:template match="c:selector">
    <xsl:if test="position() &gt; 1">, </xsl:if>
    <xsl:apply-templates select="c:simple_selector"/>
  </xsl:template>

  <xsl:template match="c:simple_selector">
    <xsl:choose>
      <xsl:when test="@combinator = ' '">
        <xsl:text> </xsl:text>
      </xsl:when>
      <xsl:when test="@combinator">
        <xsl:value-of select="concat(' ', @combinator, ' ')"/>
      </xsl:when>
    </xsl:choose>
    <xsl:apply-templates select="c:simple_selector_content"/>
  </xsl:template>

  <xsl:template match="c:simple_selector_content">
    <xsl:value-of select="@element_name"/>
    <xsl:apply-templates select="*"/>
  </xsl:template>

  <xsl:template match="c:class">
    <xsl:value-of select="concat('.', @ident)"/>
  </xsl:template>

  <xsl:template match="c:attrib">
    <xsl:value-of select="concat('[', @ident, c:attrib_extended/@command, c:attrib_extended/@value, ']')"/>
  </xsl:template>

  <xsl:template match="c:pseudo">
    <xsl:value-of select="concat(':', c:pseudo_name/@ident, c:pseudo_function/@ident)"/>
    <xsl:if test="c:pseudo_function">
      <xsl:value-of select="concat('(', c:pseudo_function/@function_string, ')')"/>
    </xsl:if>
  </xsl:template>

  <xsl:template match="c:declaration">
    <xsl:param name="indent" select="$tab"/>
    <xsl:value-of select="$indent"/>
    <xsl:choose>
      <xsl:when test="c:property/@ident = '@@@AISInlineCodeCSSDeclaration'">
        <xsl:apply-templates select="c:expr"/>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="concat(c:property/@ident, ': ')"/>
        <xsl:apply-templates select="c:expr"/>
        <xsl:if test="c:prio">
          <xsl:value-of select="concat(' ', c:prio/@important_sym)"/>
        </xsl:if>
        <xsl:text>;</xsl:text>
      </xsl:otherwise>
    </xsl:choose>
    <xsl:value-of select="$nl"/>
  </xsl:template>

  <xsl:template match="c:expr">
    <xsl:apply-templates select="c:term"/>
  </xsl:template>

  <xsl:template match="c:term">
    <xsl:choose>
      <xsl:when test="@operator = ','">, </xsl:when>
      <xsl:when test="@operator">
        <xsl:value-of select="@operator"/>
      </xsl:when>
      <xsl:when test="position() &gt; 1">
        <xsl:text> </xsl:text>
      </xsl:when>
    </xsl:choose>
    <xsl:apply-templates select="*"/>
  </xsl:template>

  <xsl:template match="c:term_numeric_type">
    <xsl:value-of select="concat(@unary_operator, @term_numeric_value, @term_numeric_unit)"/>
  </xsl:template>

  <xsl:template match="c:term_string_type">
    <xsl:value-of select="@term_string_value"/>
  </xsl:template>

  <xsl:template match="c:hexcolor">
    <xsl:value-of select="@hash"/>
  </xsl:template>

  <xsl:template match="c:function">
    <xsl:value-of select="concat(@function_string, '(')"/>
    <xsl:apply-templates select="c:expr"/>
    <xsl:text>)</xsl:text>
  </xsl:template>

  <xsl:template match="*"/>
</xsl:stylesheet>
